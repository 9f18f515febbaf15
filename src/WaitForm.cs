/*
 * Shows one shared, non-modal wait window with a message, an optional progress bar and an optional
 * cancel button, driven through the static methods of WaitFormThread. Each static method takes a
 * common lock, builds the window on first use or reuses it, and forwards to instance methods that
 * re-run themselves on the window's thread through Invoke when InvokeRequired is true. Progress
 * arrives as a percentage and is scaled onto a 0..1000 bar. A cancel click raises the shared stop
 * flag, which workers read through doStop, and closes the window. Close drops the shared
 * reference, so the next open builds a fresh window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace QUAMERA
{
	/// <summary>
	/// Description résumée de WaitForm.
	/// </summary>
	public class WaitForm : System.Windows.Forms.Form
	{
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelMsg;
    
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set together with showing the cancel button in setCanStop.
        /// </summary>
        bool _canStop = false;

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        internal WaitForm()
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();
        }

        /// <summary>
        /// Constructeur avec le message à afficher.
        /// </summary>
        internal WaitForm(string msg)
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();
            applySkin();
            // formTitle defaults to an empty string, so the product name is the title unless a
            // caller has set one.
            if (WaitFormThread.formTitle != "") this.Text = WaitFormThread.formTitle;
            else this.Text = Application.ProductName;
            setMsg(msg);

        }

        // affiche un nouveau message...
        public void setMsg(string msg)
        {
            SetMsg(labelMsg,msg);
        }

        /// <summary>
        /// Nothing in this code hides the button again, so on a reused window it stays visible
        /// until the window is closed and rebuilt.
        /// </summary>
        internal void setCanStop()
        {
            this._canStop = true;
            this.buttonCancel.Visible = true;
        }

        /// <summary>
        /// positionne le label d'un control depuis un autre thread...
        /// </summary>
        /// <param name="sender"></param>
        internal void SetMsg(Control sender, string vmsg)
        {
            // A null message keeps the current text, which lets progress be called with only a
            // value.
            if (vmsg == null) return;
            if (sender.InvokeRequired == true)
            {
                // The delegate re-enters this same method on the control's thread, where
                // InvokeRequired is false and the text is assigned.
                setMsgDelegate d = new setMsgDelegate(SetMsg);
                sender.Invoke(d, new object[] { sender, vmsg });
            }
            else sender.Text = vmsg;
        }
        
        /// <summary>
        /// applique les défnitions des skin aux controles de l'interface utilisateur
        /// </summary>
        internal void applySkin()
        {
            SkinObject.applySkin(this,"InfoForm2");
            SkinObject.applySkin(labelMsg,"Label");
        }

        /// <summary>
        /// callback pour l'affichage de la progression du traitemnet
        /// </summary>
        /// <param name="v_pourcent"></param>
        private void progressAsynch(double v_pourcent) {
            // The bar starts hidden by the designer, so the first report reveals it.
            if (progressBar.Visible==false) progressBar.Visible=true;
            // The bar's Maximum is 1000, so one unit is a tenth of a percent: 42.36 gives 423.6,
            // rounded to 424; 150 gives 1500 and is clamped to 1000; -5 is clamped to 0.
            int position = (int)Math.Round(v_pourcent*10,0);
            if (position>1000) position=1000;
            else if (position < 0 ) position = 0;
            progressBar.Value = position;
            // Pumps pending messages so the bar repaints even when the caller is keeping the UI
            // thread busy.
            System.Windows.Forms.Application.DoEvents();
        }

        internal void progress(double v_pourcent, string vmsg)
        {
            if (progressBar.InvokeRequired == true)
            {
                progressDelegate d = new progressDelegate(progressAsynch);
                // Invoke blocks until the update has run on the window's thread.
                progressBar.Invoke(d,new object[]{v_pourcent});
            }
            else this.progressAsynch(v_pourcent);
            // The message is marshalled separately through setMsg, after the bar has been updated.
            if (vmsg != null)setMsg(vmsg);
        }

        internal void stopProgress()
        {
            if (progressBar.InvokeRequired == true)
            {
                // Re-enters stopProgress on the bar's thread, which then takes the else branch.
                setProgressVisibleDelagate d = new setProgressVisibleDelagate(stopProgress);
                progressBar.Invoke(d,new object[]{});
            }
            else this.progressBar.Visible = false;
        }

        // ferme la fenetre...
        internal void closeForm()
        {
            // Invoke waits for the close to finish, so the caller can clear its reference
            // afterwards.
            if (this.InvokeRequired == true) { 
                closeFormDelegate d = new closeFormDelegate(closeForm);
                this.Invoke(d,new object[]{});
            }
            else this.Close();
        }

        // affiche la fenetre...
        internal void showForm()
        {
            if (this.InvokeRequired == true)
            {
                showFormDelegate d = new showFormDelegate(showForm);
                this.Invoke(d, new object[] { });
            }
            else this.Show();
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Code généré par le Concepteur Windows Forms
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelMsg = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.progressBar.Location = new System.Drawing.Point(15, 35);
            this.progressBar.Maximum = 1000;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(415, 16);
            this.progressBar.Step = 1;
            this.progressBar.TabIndex = 0;
            this.progressBar.Visible = false;
            // 
            // labelMsg
            // 
            this.labelMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.labelMsg.Location = new System.Drawing.Point(12, 12);
            this.labelMsg.Name = "labelMsg";
            this.labelMsg.Size = new System.Drawing.Size(397, 20);
            this.labelMsg.TabIndex = 1;
            this.labelMsg.Text = "Traitement en cours ...";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonCancel.Location = new System.Drawing.Point(188, 57);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 32);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Visible = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // WaitForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.Silver;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(442, 98);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelMsg);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Location = new System.Drawing.Point(0, 100);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Veuillez patienter ...";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The flag is raised before the window closes, so a worker polling doStop still sees
            // the request after the shared reference is cleared.
            WaitFormThread._doStop=true;
            // Close clears the shared window, so later progress calls from the worker do nothing.
            WaitFormThread.Close();
        }

        // les delegate
        private delegate void closeFormDelegate();
        private delegate void showFormDelegate();
        private delegate void progressDelegate(double v_pourcent);
        private delegate void setProgressVisibleDelagate();
        private delegate void setMsgDelegate(Control sender, string msg);
	}

    public class WaitFormThread
    {
        /// <summary>
        /// Null whenever no window is open; every static method checks it before forwarding.
        /// </summary>
        private static WaitForm _WaitForm;
        /// <summary>
        /// Serializes creation, updates and closing of the shared window across threads.
        /// </summary>
        private static object lockForm = new object();
        public static string formTitle = "";
        /// <summary>
        /// Reset by both Open overloads but not by OpenProgress.
        /// </summary>
        internal static bool _doStop = false;
        public static bool doStop {
            get { return _doStop; }
        }

        // ouverture de la boite de dialog
        public static void Open(string vmsg)
        {
            Monitor.Enter(lockForm);
            try
            {
                _doStop = false;
                // A new window belongs to the thread that creates it here; later calls from other
                // threads are marshalled to that thread through Invoke.
                if (_WaitForm == null) _WaitForm = new WaitForm(vmsg);
                else _WaitForm.setMsg(vmsg);
                _WaitForm.showForm();
                // Pumping messages and pausing briefly give the window time to paint before the
                // caller starts its work.
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            } finally {
                Monitor.Exit(lockForm);
            }
        }



        // ouverture de la boite de dialog
        public static void Open(string vmsg,bool canStop)
        {
            Monitor.Enter(lockForm);
            try
            {
                _doStop = false;
                if (_WaitForm == null) _WaitForm = new WaitForm(vmsg);
                else _WaitForm.setMsg(vmsg);
                // The cancel button is shown on both new and reused windows.
                _WaitForm.setCanStop();
                _WaitForm.showForm();
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            finally
            {
                Monitor.Exit(lockForm);
            }
        }

        // ouverture de la boite de dialog
        public static void OpenIfNotExists(string vmsg)
        {
            // When a window already exists, its message is left unchanged.
            if (_WaitForm != null) return;
            Open(vmsg);
        }

        // ouverture de la boite de dialog
        public static ProgressPourcentDelegate OpenProgress(string vmsg)
        {
            Monitor.Enter(lockForm);
            try
            {
                // Unlike Open, this leaves _doStop as it is, and shows the cancel button only if
                // an earlier Open(msg, true) set it on the same window.
                if (_WaitForm == null) _WaitForm = new WaitForm(vmsg);
                else _WaitForm.setMsg(vmsg);
                // Calls Show directly instead of showForm, so no marshalling is done here.
                _WaitForm.Show();
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(50);
                // The returned delegate is bound to the static progress method, which the worker
                // calls to report each step.
                return new ProgressPourcentDelegate(progress);
            } finally {
                Monitor.Exit(lockForm);
            }
        }

        // ouverture de la boite de dialog de progression
        public static ProgressPourcentDelegate OpenProgressIfNotExists(string vmsg)
        {
            // Returns null when a window is already open, so callers must check the result before
            // using it.
            if (_WaitForm != null) return null;
            return OpenProgress(vmsg);
        }


        // affiche la position dans le traitemnet
        public static void progressPourcent(double v_pourcent) 
        {
            Monitor.Enter(lockForm);
            try
            {
                // Passes a null message, so only the bar changes and the text stays.
                if (_WaitForm != null) _WaitForm.progress(v_pourcent, null);
            }
            finally {
                Monitor.Exit(lockForm);
            }
        }

        // affiche la position dans le traitemnet
        public static void progress(object sender,ProgressPourcentEventArgs e)
        {
            Monitor.Enter(lockForm);
            try
            {
                // Both the percentage and the optional message come from the event arguments.
                if (_WaitForm != null) _WaitForm.progress(e.pourcent, e.msg);
            }
            finally
            {
                Monitor.Exit(lockForm);
            }
        }


        // cache la jauge 
        public static void stopPogress()
        {
            Monitor.Enter(lockForm);
            try
            {
                // Hides only the bar; the window and its message stay on screen.
                if (_WaitForm != null) _WaitForm.stopProgress();
            }
            finally
            {
                Monitor.Exit(lockForm);
            }
        }
        
        // fermeture de la boite de dialogue
        public static void Close()
        {
            Monitor.Enter(lockForm);
            try
            {
                if (_WaitForm != null)
                {
                    _WaitForm.closeForm();
                    // Clearing the reference makes the next Open or OpenProgress build a new
                    // window with the default hidden cancel button.
                    _WaitForm = null;
                }
            }
            finally
            {
                Monitor.Exit(lockForm);
            }
        }

    }

}
