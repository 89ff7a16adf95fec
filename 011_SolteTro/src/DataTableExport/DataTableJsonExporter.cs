using System;
using System.ComponentModel;
using System.IO;
using Newtonsoft.Json.Linq;
using SolteTro.LR.DS;

namespace DataTableExport
{
    internal partial class DataTableJsonExporter
    {
        /// <summary>
        /// Fields are typed object, so every use below casts them back to string or to the concrete
        /// type it needs.
        /// </summary>
        private object backgroundWorker;
        private object replyTarget;
        private object targetPath;
        private object defaultValue;
        private object outputDir;
        public object Mode;
        public long LastWriteTicks;
        private object outputPath;
        private object sourcePath;
        private int pendingCount;
        private object rows;
        private object dataSet;
        private object mainForm;
        private object payload;
        private long lastSyncTicks;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTableJsonExporter(string replyTarget, string targetPath, string defaultValue, string outputDir)
        {
            // These two helper calls run before any argument is stored, so they must not rely on
            // the paths passed in.
            TXttvgr4L012mFTZ8ckJ();
            this.Mode = string.Empty;
            // Overwritten by the constructors that take a rows argument; the others keep this
            // empty array.
            this.rows = new JArray();
            this.dataSet = new CannDS();
            this.payload = new JObject();
            WBXhy3r4dWGWOJCEggXM(this);
            this.replyTarget = replyTarget;
            this.targetPath = targetPath;
            this.defaultValue = defaultValue;
            this.outputDir = outputDir;
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            // Each instance owns its own worker, configured and wired to both handlers before
            // Start can be called.
            BsyUYKr49nOLLJo8iLyZ(this.backgroundWorker, true);
            kvkxaWr4mrEw4NWPZWOe(this.backgroundWorker, new System.ComponentModel.DoWorkEventHandler(this.OnDoWork));
            xy8hBfr44KRjhv9cM4UQ(this.backgroundWorker, new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnWorkCompleted));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTableJsonExporter(string replyTarget, string targetPath, string defaultValue, string outputDir, JArray rows, SolteTro.LR.MainFrm mainForm)
        {
            TXttvgr4L012mFTZ8ckJ();
            this.Mode = string.Empty;
            this.rows = new JArray();
            this.dataSet = new CannDS();
            this.payload = new JObject();
            WBXhy3r4dWGWOJCEggXM(this);
            this.replyTarget = replyTarget;
            this.targetPath = targetPath;
            this.defaultValue = defaultValue;
            this.outputDir = outputDir;
            // Replaces the empty default array, so a null argument leaves rows null rather than
            // empty.
            this.rows = rows;
            this.mainForm = mainForm;
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            BsyUYKr49nOLLJo8iLyZ(this.backgroundWorker, true);
            kvkxaWr4mrEw4NWPZWOe(this.backgroundWorker, new System.ComponentModel.DoWorkEventHandler(this.OnDoWork));
            xy8hBfr44KRjhv9cM4UQ(this.backgroundWorker, new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnWorkCompleted));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTableJsonExporter(string replyTarget, string targetPath, string sourcePath, JArray rows)
        {
            TXttvgr4L012mFTZ8ckJ();
            this.Mode = string.Empty;
            this.rows = new JArray();
            this.dataSet = new CannDS();
            this.payload = new JObject();
            WBXhy3r4dWGWOJCEggXM(this);
            this.replyTarget = replyTarget;
            this.sourcePath = sourcePath;
            this.rows = rows;
            this.targetPath = targetPath;
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            BsyUYKr49nOLLJo8iLyZ(this.backgroundWorker, true);
            kvkxaWr4mrEw4NWPZWOe(this.backgroundWorker, new System.ComponentModel.DoWorkEventHandler(this.OnDoWork));
            xy8hBfr44KRjhv9cM4UQ(this.backgroundWorker, new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnWorkCompleted));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTableJsonExporter(string replyTarget, string targetPath, string sourcePath)
        {
            TXttvgr4L012mFTZ8ckJ();
            this.Mode = string.Empty;
            this.rows = new JArray();
            this.dataSet = new CannDS();
            this.payload = new JObject();
            WBXhy3r4dWGWOJCEggXM(this);
            this.replyTarget = replyTarget;
            this.sourcePath = sourcePath;
            this.targetPath = targetPath;
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            BsyUYKr49nOLLJo8iLyZ(this.backgroundWorker, true);
            kvkxaWr4mrEw4NWPZWOe(this.backgroundWorker, new System.ComponentModel.DoWorkEventHandler(this.OnDoWork));
            xy8hBfr44KRjhv9cM4UQ(this.backgroundWorker, new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnWorkCompleted));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Start()
        {
            // Returns without doing anything while the worker reports earlier work as busy, so one
            // exporter never overlaps itself.
            if (c0e7jPr4k9qNoLcWTYie(this.backgroundWorker))
            {
                return;
            }
            // Mode is reset from targetPath on every Start, so any value left from a previous run
            // is discarded before dispatch.
            this.Mode = this.targetPath;
            if (u4yQtrr438sdNg8GhEcR(this.Mode, TE1J7Cr4aNBDl7vJxAuW(24140)))
            {
                this.ExportFile();
                return;
            }
            if (u4yQtrr438sdNg8GhEcR(this.Mode, TE1J7Cr4aNBDl7vJxAuW(128250)))
            {
                this.WriteExport();
                return;
            }
            if (u4yQtrr438sdNg8GhEcR(this.Mode, TE1J7Cr4aNBDl7vJxAuW(165926)))
            {
                this.RunInBackground();
                return;
            }
            if (u4yQtrr438sdNg8GhEcR(this.Mode, TE1J7Cr4aNBDl7vJxAuW(753464)))
            {
                // The same step handles three modes; pendingCount carries which variant, 0, 1 or
                // 2, and must be set before the call.
                this.pendingCount = 0;
                this.SAJeDifn2yP();
                return;
            }
            if (u4yQtrr438sdNg8GhEcR(this.Mode, TE1J7Cr4aNBDl7vJxAuW(753488)))
            {
                this.pendingCount = 1;
                this.SAJeDifn2yP();
                return;
            }
            if (u4yQtrr438sdNg8GhEcR(this.Mode, TE1J7Cr4aNBDl7vJxAuW(753512)))
            {
                this.pendingCount = 2;
                this.SAJeDifn2yP();
                return;
            }
            // Reached only when targetPath matches none of the modes above.
            qWUhq3r4RhLTtTXkxp7H(this.backgroundWorker);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportFile()
        {
            try
            {
                // The source and output paths below are built from the same segment list, so the
                // moved file keeps its name under the new folder.
                string text;
                if (u4yQtrr438sdNg8GhEcR(this.outputDir, TE1J7Cr4aNBDl7vJxAuW(757820)))
                {
                    // Mode is changed again here, so after ExportFile it no longer equals
                    // targetPath.
                    this.Mode = TE1J7Cr4aNBDl7vJxAuW(757830);
                    text = (string)yx6DrPr4Dlv0J0XF7p6q();
                    // The source folder is created when missing, so the existence check further
                    // down fails quietly instead of throwing.
                    if (!wSwrBEr47bxh0nClBmgJ(text))
                    {
                        upd4Qdr4QQmy3ArRRgmC(text);
                    }
                    // The output folder is derived from the source folder plus the date-based
                    // segment, and is created first so the move below has a destination.
                    this.outputPath = pC00garoJPrlYcKMrHZP(text, zNIrCDr4zjrm33sQJDYj(wCsDebr4BqD9RKbOlKsj()), TE1J7Cr4aNBDl7vJxAuW(25310));
                    if (!wSwrBEr47bxh0nClBmgJ(this.outputPath))
                    {
                        upd4Qdr4QQmy3ArRRgmC(this.outputPath);
                    }
                    this.outputPath = kTNQ7uro0vXQAatmaAAG(new string[]
                    {
                        (string)this.outputPath,
                        (string)TE1J7Cr4aNBDl7vJxAuW(471084),
                        (string)zNIrCDr4zjrm33sQJDYj(wCsDebr4BqD9RKbOlKsj()),
                        (string)TE1J7Cr4aNBDl7vJxAuW(33992),
                        (string)XLeriproOZe8on9Ts3Zt(wCsDebr4BqD9RKbOlKsj()),
                        (string)TE1J7Cr4aNBDl7vJxAuW(33992),
                        (string)this.defaultValue,
                        (string)TE1J7Cr4aNBDl7vJxAuW(100466)
                    });
                    text = (string)kTNQ7uro0vXQAatmaAAG(new string[]
                    {
                        text,
                        (string)TE1J7Cr4aNBDl7vJxAuW(471084),
                        (string)zNIrCDr4zjrm33sQJDYj(wCsDebr4BqD9RKbOlKsj()),
                        (string)TE1J7Cr4aNBDl7vJxAuW(33992),
                        (string)XLeriproOZe8on9Ts3Zt(wCsDebr4BqD9RKbOlKsj()),
                        (string)TE1J7Cr4aNBDl7vJxAuW(33992),
                        (string)this.defaultValue,
                        (string)TE1J7Cr4aNBDl7vJxAuW(100466)
                    });
                    // The move runs only when the source file exists; otherwise nothing is moved
                    // and only the stamp check below runs.
                    if (Q7huNoroscW8SPJFfbe6(text))
                    {
                        // Passing true overwrites an earlier file of the same name, so a repeated
                        // export on the same day replaces it.
                        Mb3rlEroN9X0tVvRT6M5(text, this.outputPath, true);
                        // The source is removed only after the copy call returns, so a failed copy
                        // leaves the source in place.
                        wy6pqZro6SctycCmhGiA(text);
                    }
                }
                else if (u4yQtrr438sdNg8GhEcR(this.outputDir, TE1J7Cr4aNBDl7vJxAuW(757858)))
                {
                    this.Mode = TE1J7Cr4aNBDl7vJxAuW(757874);
                    text = (string)yx6DrPr4Dlv0J0XF7p6q();
                    if (!wSwrBEr47bxh0nClBmgJ(text))
                    {
                        upd4Qdr4QQmy3ArRRgmC(text);
                    }
                    this.outputPath = pC00garoJPrlYcKMrHZP(text, zNIrCDr4zjrm33sQJDYj(wCsDebr4BqD9RKbOlKsj()), TE1J7Cr4aNBDl7vJxAuW(25310));
                    if (!wSwrBEr47bxh0nClBmgJ(this.outputPath))
                    {
                        upd4Qdr4QQmy3ArRRgmC(this.outputPath);
                    }
                    // This branch builds a shorter name than the first one, with one date-based
                    // segment and one separator fewer.
                    this.outputPath = kTNQ7uro0vXQAatmaAAG(new string[]
                    {
                        (string)this.outputPath,
                        (string)TE1J7Cr4aNBDl7vJxAuW(471084),
                        (string)zNIrCDr4zjrm33sQJDYj(wCsDebr4BqD9RKbOlKsj()),
                        (string)TE1J7Cr4aNBDl7vJxAuW(33992),
                        (string)this.defaultValue,
                        (string)TE1J7Cr4aNBDl7vJxAuW(100466)
                    });
                    text = (string)kTNQ7uro0vXQAatmaAAG(new string[]
                    {
                        text,
                        (string)TE1J7Cr4aNBDl7vJxAuW(471084),
                        (string)zNIrCDr4zjrm33sQJDYj(wCsDebr4BqD9RKbOlKsj()),
                        (string)TE1J7Cr4aNBDl7vJxAuW(33992),
                        (string)this.defaultValue,
                        (string)TE1J7Cr4aNBDl7vJxAuW(100466)
                    });
                    if (Q7huNoroscW8SPJFfbe6(text))
                    {
                        Mb3rlEroN9X0tVvRT6M5(text, this.outputPath, true);
                        wy6pqZro6SctycCmhGiA(text);
                    }
                }
                // When outputDir matches neither branch, outputPath keeps whatever value it
                // already had, and may be null.
                if (Q7huNoroscW8SPJFfbe6(this.outputPath))
                {
                    FileInfo fileInfo = new FileInfo((string)this.outputPath);
                    this.LastWriteTicks = Q2pXv0roijuLaavVIimt(fileInfo).Ticks;
                }
                else
                {
                    // Zero marks "no output file", so callers can tell a missing export apart from
                    // a real write time.
                    this.LastWriteTicks = 0L;
                }
                // Runs after the stamp is recorded, with defaultValue as the argument.
                I94kwnroHRMA09m6ZexT(this.backgroundWorker, this.defaultValue);
            }
            catch (Exception ex)
            {
                // Any failure above is passed to this handler and not rethrown; LastWriteTicks
                // then keeps its earlier value, and the step at 245 does not run.
                As2oGbrocpp8GP7YA6Ak(ex);
            }
        }
    }
}
