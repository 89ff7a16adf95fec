/*
 * Holds customer type and category entries, selected operator strings, an untyped list of links, a
 * search filter model and the selected record filters.
 */
using System.Collections.Generic;
using DALDELIO.Model.Chart;
using HistoryRecord.Model.Jsons.SaveSearch;
using static HistoryRecord.BusinessLogic.HistoryRecord.Condition;
using System.Collections;

namespace HistoryRecord.Model.Jsons
{
    public class Secrch_json_input
    {
        public List<SetCustomerColor_json_output> InitCustomerType { get; set; }
        public List<ChatCategory_json_output> ToCategoryDrop { get; set; }
        public List<string> OpertatorSelected { get; set; }
        public ArrayList SearchLink { get; set; }
        public SearchFiltersModel HistoryData { get; set; }
        public RecordsFilters SelectedData { get; set; }      
        /// <summary>
        /// Every list and HistoryData get a fresh instance so callers can add without null checks,
        /// but SelectedData stays null until assigned.
        /// </summary>
        public Secrch_json_input()
        {
            InitCustomerType = new List<SetCustomerColor_json_output>();
            ToCategoryDrop = new List<ChatCategory_json_output>();
            OpertatorSelected = new List<string>();
            HistoryData = new SearchFiltersModel();
            SearchLink = new ArrayList();            
        }
    }
}
