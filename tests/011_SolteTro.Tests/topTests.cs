using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;
using Xunit;

// top: the parts outside SolteTro/ that its windows call and whose job runs without hidden strings (issue 27).
public class topTests
{
    // Opening the records window (RENTEVAN_RecordsSqlite, as MainFrm opens it) gives the malicious-visit rule lists
    // their defaults when their size is wrong (VisitDataAccess.VisitDataHelper.ResetVisitRules: twelve entries, the site
    // rule empty, so the malicious-visit query stays off) and saves them under the site, so the site's next sign-in
    // reads them back; a list of the right size is kept.
    [Fact]
    public void RecordsWindowResetsWrongSizedMaliceRulesAndSavesThemForTheSite()
    {
        Settings s = Settings.Default;
        string site = s.websiteid;
        StringCollection rules = s.MaliceVisitRules, rules1 = s.MaliceVisitRules1;
        try
        {
            s.websiteid = "top" + Guid.NewGuid().ToString("N");
            s.MaliceVisitRules = new StringCollection { "1", "1", "a.example" };
            using (ErrorBoxes.Closing())
            using (new RENTEVAN_RecordsSqlite(new List<ChatType>())) { }
            Assert.Equal(12, s.MaliceVisitRules.Count);
            Assert.Equal("", s.MaliceVisitRules[2]);
            StringCollection kept = s.MaliceVisitRules1;
            Assert.Equal(21, kept.Count);
            object off = typeof(PublicData).Assembly.GetType("VisitDataAccess.VisitDataHelper").GetMethod("QueryVisitHistory")
                .Invoke(null, new object[] { DateTime.Today, DateTime.Now });
            Assert.Null(off);

            s.MaliceVisitRules = new StringCollection { "changed" };
            s.MaliceVisitRules1 = null;
            PublicData.LoadSiteidUserSets(s.websiteid);
            Assert.Equal(12, s.MaliceVisitRules.Count);
            Assert.Equal(kept.Cast<string>(), s.MaliceVisitRules1.Cast<string>());
        }
        finally
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName, s.websiteid);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            s.websiteid = site;
            s.MaliceVisitRules = rules;
            s.MaliceVisitRules1 = rules1;
        }
    }
}
