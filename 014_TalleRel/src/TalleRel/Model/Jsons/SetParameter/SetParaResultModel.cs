/*
 * Reports the outcome of a parameter-setting call as a success flag plus error text.
 */
using System.Runtime.Serialization.Json;
namespace TalleRel.Model.Jsons.SetParameter
{
    public class SetParaResultModel
    {
        /// <summary>
        /// success starts false and error null, so an unfilled result reads as a failure with no
        /// reason.
        /// </summary>
        private bool _success;
        private string _error;

        /// <summary>
        /// 执行结果
        /// </summary>
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }


        /// <summary>
        /// 错误原因
        /// </summary>
        public string error
        {
            get { return _error; }
            set { _error = value; }
        }
    }
}
