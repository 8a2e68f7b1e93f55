/*
 * Checks that FitSummary turns fit, mismatch and review counts into a percentage score and a
 * label.
 */
using Xunit;

namespace CybeDex.Persona.Native {
    public class FitSummaryTests {
        [Theory]
        [InlineData(7, 2, 1, 70, "Partial Fit")]
        [InlineData(8, 0, 2, 80, "Strong Fit")]
        [InlineData(9, 1, 0, 90, "Partial Fit")]
        [InlineData(1, 3, 1, 20, "Mismatch")]
        [InlineData(2, 2, 1, 40, "Needs Review")]
        [InlineData(0, 0, 0, 0, "Needs Review")]
        [InlineData(1, 7, 0, 12, "Mismatch")]
        public void ScoreAndLabel(int fit, int mismatch, int review, int score, string label) {
            // Expected scores are fit as a share of all three counts: 1 of 8 (12.5) expects 12,
            // and all-zero counts expect 0.
            var summary = new FitSummary(fit, mismatch, review);
            Assert.Equal(score, summary.Score);
            // A score of 90 with one mismatch expects Partial Fit while 80 with none expects
            // Strong Fit, so the label does not follow score alone.
            Assert.Equal(label, summary.Label);
        }
    }
}
