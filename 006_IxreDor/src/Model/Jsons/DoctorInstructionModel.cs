/*
 * Plain data holder: one integer id and four strings, all publicly settable, with no validation or
 * defaults.
 */
using System;

namespace IxreDor.Model.Jsons
{
    public class DoctorInstructionModel
    {
        public Int32 Id {get;set;}
        public String Remark {get;set;}
        public String Name {get;set;}
        public String HeaderImgUrl {get;set;}
        public String DepartMent {get;set;}
    }
}
