/*
 * Runs a four-step SekvencniAutomat by hand and records which steps fire the hasButtons and
 * hasInfoText callbacks. It checks that the first call lands on step 0 and that a button with no
 * mapping moves to the next step. It also checks that a button mapped in buttonsToSteps jumps to
 * the named step and that stepping past the last step returns false.
 */
using System.Collections.Generic;
using Utils;
using Xunit;

namespace Tests.FrameworkClasses
{
    public class SekvencniAutomatTests
    {
        [Fact]
        public void StepsForwardAndJumpsByButton()
        {
            List<string> shown = new List<string>();
            // Only "Ask" has buttons and only "End" has an info text, so each callback is expected
            // to fire exactly once.
            SekvencniAutomat<string> automat = new SekvencniAutomat<string>
            {
                steps = new List<OneStepBase<string>>
                {
                    new OneStepBase<string> { step = "Intro" },
                    new OneStepBase<string> { step = "Ask", buttons = new[] { "Yes", "No" },
                        buttonsToSteps = new Dictionary<string, string> { { "No", "End" } } },
                    new OneStepBase<string> { step = "Game" },
                    new OneStepBase<string> { step = "End", infoText = "Konec" },
                },
                hasButtons = (owner, step) => shown.Add(step.step),
                hasInfoText = (owner, step) => shown.Add(step.infoText),
            };

            // From the fresh state the first call is expected to select index 0 ("Intro"), not
            // index 1.
            Assert.True(automat.FindNextStep(null));
            Assert.Equal(0, automat.stepActual);
            // Moving from "Intro" to "Ask" fires hasButtons for "Ask"; "Intro" itself added
            // nothing to shown.
            Assert.True(automat.FindNextStep(null));
            Assert.Equal(new[] { "Ask" }, shown);
            // a button without a target goes to the next step, a mapped one jumps
            Assert.True(automat.FindNextStep("Yes"));
            Assert.Equal("Game", automat.steps[automat.stepActual].step);
            // stepActual is public, so the test rewinds to "Ask" directly instead of walking the
            // steps again.
            automat.stepActual = 1;
            // "No" maps to "End", index 3, skipping "Game" at index 2.
            Assert.True(automat.FindNextStep("No"));
            Assert.Equal(3, automat.stepActual);
            Assert.Equal(3, automat.stepWithInfoText);
            Assert.Equal("Konec", shown[shown.Count - 1]);
            // From the last step there is no next step, so the call reports false.
            Assert.False(automat.FindNextStep(null));
        }
    }
}
