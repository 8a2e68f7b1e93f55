/*
 * A Windows Forms window where the user enters signal rows into a five-column grid and sees a
 * running fit summary below it. Whenever a cell value changes, a row is removed, a row is added,
 * or the form loads, one shared handler re-reads every row. It counts Fit and Mismatch statuses
 * and passes those counts to FitSummary. FitSummary turns them into a percentage and label, which
 * appear in the bottom label.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace CybeDex.Persona.Native {
    internal sealed class PersonaProfile {
        public string Name; public string DeviceClass; public string OsFamily; public string BrowserFamily;
        public string UserAgent; public string NetworkShape; public string DnsPosture; public string Notes;
        public PersonaProfile(string name, string deviceClass, string osFamily, string browserFamily, string userAgent, string networkShape, string dnsPosture, string notes) {
            Name = name; DeviceClass = deviceClass; OsFamily = osFamily; BrowserFamily = browserFamily; UserAgent = userAgent;
            NetworkShape = networkShape; DnsPosture = dnsPosture; Notes = notes;
        }
        public override string ToString() { return Name; }
    }

    internal sealed class SignalRecord {
        public string Area; public string Signal; public string Observed; public string Expected; public string Status;
        public SignalRecord(string area, string signal, string observed, string expected, string status) {
            Area = area; Signal = signal; Observed = observed; Expected = expected; Status = status;
        }
    }

    internal sealed class AssessmentRun {
        public DateTime Timestamp; public string Profile; public string Engagement; public string OperatorName;
        public string Location; public string Notes; public bool IncludePublic;
        public int FitScore; public string FitLabel; public string Comparison;
        public readonly System.Collections.Generic.List<SignalRecord> Signals;
        public AssessmentRun(DateTime timestamp, string profile, string engagement, string operatorName, string location, string notes, bool includePublic,
            int fitScore, string fitLabel, string comparison, System.Collections.Generic.List<SignalRecord> signals) {
            Timestamp = timestamp; Profile = profile; Engagement = engagement; OperatorName = operatorName;
            Location = location; Notes = notes; IncludePublic = includePublic; FitScore = fitScore;
            FitLabel = fitLabel; Comparison = comparison; Signals = signals;
        }
    }

    internal sealed class FitSummary {
        public int Fit; public int Mismatch; public int Review; public int Score; public string Label;
        public FitSummary(int fit, int mismatch, int review) {
            Fit = fit; Mismatch = mismatch; Review = review;
            int total = fit + mismatch + review;
            // Score is the share of Fit rows, rounded to a whole percent, and is 0 when there are
            // no rows, which avoids dividing by zero. For example, 7 fit, 1 mismatch and 2 review
            // rows give 70.
            Score = total == 0 ? 0 : (int)Math.Round(fit * 100.0 / total);
            // Strong Fit needs both a score of at least 80 and no mismatch, so 9 fit and 1
            // mismatch score 90 but are labelled Partial Fit. Below 55, the label is Mismatch only
            // when mismatches outnumber fits; otherwise it is Needs Review.
            Label = Score >= 80 && mismatch == 0 ? "Strong Fit" : (Score >= 55 ? "Partial Fit" : (mismatch > fit ? "Mismatch" : "Needs Review"));
        }
    }

    internal static class Program {
        [STAThread]
        static void Main() {
            var form = new Form { Text = "Persona Fit" };
            var grid = new DataGridView { Dock = DockStyle.Fill };
            var summaryLabel = new Label { Dock = DockStyle.Bottom };
            foreach (string column in new[] { "Area", "Signal", "Observed", "Expected", "Status" }) grid.Columns.Add(column, column);
            EventHandler update = (sender, e) => {
                int count = 0, fit = 0, mismatch = 0;
                foreach (DataGridViewRow row in grid.Rows) {
                    // Skips the grid's blank entry row so it is not counted as a review signal.
                    if (row.IsNewRow) continue;
                    var cells = row.Cells;
                    var signal = new SignalRecord(Convert.ToString(cells[0].Value), Convert.ToString(cells[1].Value), Convert.ToString(cells[2].Value),
                        Convert.ToString(cells[3].Value), Convert.ToString(cells[4].Value));
                    count++;
                    // The match is exact and case-sensitive, so any other status, including an
                    // empty one, is counted as review through count minus fit minus mismatch.
                    if (signal.Status == "Fit") fit++; else if (signal.Status == "Mismatch") mismatch++;
                }
                var summary = new FitSummary(fit, mismatch, count - fit - mismatch);
                summaryLabel.Text = count + " signals: " + summary.Score + " (" + summary.Label + ")";
            };
            grid.CellValueChanged += (sender, e) => update(sender, e);
            grid.RowsRemoved += (sender, e) => update(sender, e);
            grid.UserAddedRow += (sender, e) => update(sender, e);
            // Running the handler on load shows "0 signals: 0 (Needs Review)" before anything is
            // entered.
            form.Load += update;
            // The fill grid is added before the bottom label, so the label docks first and the
            // grid takes the remaining space.
            form.Controls.Add(grid); form.Controls.Add(summaryLabel);
            Application.Run(form);
        }
    }
}
