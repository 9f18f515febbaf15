/*
 * Drives the shared wait dialog through WaitFormThread and inspects it by looking up the form
 * named WaitForm among the open forms and its controls by name. The class also serves as the skin
 * provider and records each control and skin name it is asked to apply. Dispose closes the dialog
 * and resets the title and the skin provider, because all three are static and would otherwise
 * carry over into the next test.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUAMERA;
using Xunit;

namespace QUAMERA.Tests
{
    /// <summary>
    /// Under Xvfb: the shared wait dialog, driven through WaitFormThread as a program does.
    /// </summary>
    public class WaitFormTests : IDisposable, ISkinable
    {
        /// <summary>
        /// Holds control-name:skin-name pairs in call order.
        /// </summary>
        private readonly List<string> skins = new List<string>();

        public void Dispose()
        {
            WaitFormThread.Close();
            WaitFormThread.formTitle = "";
            SkinObject.skinable = null;
        }

        void ISkinable.applySkin(Control control, string objectSkinName)
        {
            skins.Add(control.Name + ":" + objectSkinName);
        }

        private static Form form()
        {
            // Gives null once the dialog is closed, which the tests use to check Close.
            return Application.OpenForms["WaitForm"];
        }

        private static T control<T>(string v_name) where T : Control
        {
            return (T)form().Controls[v_name];
        }

        [Fact]
        public void Open_ShowsMessageTitleAndGauge()
        {
            WaitFormThread.formTitle = "Caisse";
            WaitFormThread.Open("Connexion ...");
            Assert.True(form().Visible);
            Assert.Equal("Caisse", form().Text);
            Assert.Equal("Connexion ...", control<Label>("labelMsg").Text);
            Assert.False(control<ProgressBar>("progressBar").Visible);
            Assert.False(control<Button>("buttonCancel").Visible);

            WaitFormThread.progressPourcent(42.37);
            Assert.True(control<ProgressBar>("progressBar").Visible);
            // The gauge runs from 0 to 1000, a tenth of a percent per unit, so 42.37 gives 423.7,
            // rounded to 424.
            Assert.Equal(424, control<ProgressBar>("progressBar").Value);
            Assert.Equal("Connexion ...", control<Label>("labelMsg").Text);
            WaitFormThread.progressPourcent(120);
            // A value above 100 is clamped to the maximum of 1000.
            Assert.Equal(1000, control<ProgressBar>("progressBar").Value);
            WaitFormThread.stopPogress();
            // stopPogress hides the gauge again.
            Assert.False(control<ProgressBar>("progressBar").Visible);

            WaitFormThread.Close();
            Assert.Null(form());
        }

        [Fact]
        public void OpenProgress_DelegateMovesGaugeAndMessage()
        {
            ProgressPourcentDelegate progression = WaitFormThread.OpenProgress("Import");
            progression(this, new ProgressPourcentEventArgs(50, "Import 2/4"));
            Assert.Equal(500, control<ProgressBar>("progressBar").Value);
            Assert.Equal("Import 2/4", control<Label>("labelMsg").Text);
            // A negative percentage clamps to 0, and a null message leaves the label unchanged.
            progression(this, new ProgressPourcentEventArgs(-5, null));
            Assert.Equal(0, control<ProgressBar>("progressBar").Value);
            Assert.Equal("Import 2/4", control<Label>("labelMsg").Text);

            // an open form is left alone
            Form premier = form();
            // While a form is open, OpenProgressIfNotExists returns null, and neither it,
            // OpenIfNotExists nor Open replaces the form or its text.
            Assert.Null(WaitFormThread.OpenProgressIfNotExists("autre"));
            WaitFormThread.OpenIfNotExists("autre");
            Assert.Same(premier, form());
            Assert.Equal("Import 2/4", control<Label>("labelMsg").Text);
            WaitFormThread.Open("encore");
            Assert.Same(premier, form());

            WaitFormThread.Close();
            WaitFormThread.Open("nouveau");
            Assert.NotSame(premier, form());
            // A fresh Open after Close builds a new form with the gauge hidden.
            Assert.False(control<ProgressBar>("progressBar").Visible);
            WaitFormThread.Close();
            // A delegate from a dialog that has been closed is ignored and reopens nothing.
            progression(this, new ProgressPourcentEventArgs(10, "ignoré"));
            Assert.Null(form());
        }

        [Fact]
        public void Cancel_SetsDoStopAndCloses()
        {
            WaitFormThread.Open("Envoi", true);
            Assert.False(WaitFormThread.doStop);
            Assert.True(control<Button>("buttonCancel").Visible);
            // Clicking cancel sets doStop and closes the dialog.
            control<Button>("buttonCancel").PerformClick();
            Assert.True(WaitFormThread.doStop);
            Assert.Null(form());

            WaitFormThread.Open("Envoi");
            // The next Open resets doStop to false.
            Assert.False(WaitFormThread.doStop);
        }

        [Fact]
        public void Skin_HandedInByTheProgram()
        {
            SkinObject.skinable = this;
            WaitFormThread.Open("skin");
            // The form and then its label are skinned, with these skin names and in this order.
            Assert.Equal(new string[] { "WaitForm:InfoForm2", "labelMsg:Label" }, skins.ToArray());
        }
    }
}
