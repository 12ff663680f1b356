/*
 * Runs a keypad program that takes a 13-digit barcode, shows it as three digit groups, checks its
 * check digit and names the region tied to its three-digit prefix. The constructor calls
 * initialize, which registers each handler by name in htSubs and builds each control, registering
 * it by name in htControls. It then runs _app_start, which shows _form1 and starts _timer1. The
 * digit buttons only append to the hidden text box _tb1. _timer1 reads _tb1 on each tick to redraw
 * the labels and to switch the CLR, backspace and OK buttons on or off. OK recomputes the check
 * digit and writes its verdict into _info and _info2, and every handler sends its own exceptions
 * to ShowError.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Reflection;
using System.Collections;
using System.IO;
using System.Globalization;
using Dbasic.EnhancedControls;
namespace Dbasic {
    /// <summary>
    /// Holds all program state: the control fields, the name registries for handlers and controls,
    /// and shared settings. The constructor runs the whole program, including the message loop, so
    /// it does not return until the program ends or loading fails.
    /// </summary>
    public class b4p {
        /// <summary>
        /// Shared culture for every digit ToString and double.Parse in the handlers. The false
        /// argument turns off user overrides, so number parsing and formatting follow fixed en-US
        /// rules whatever the device is set to. For example, a weighted sum of 89 is written as
        /// "89" with no local separators.
        /// </summary>
        public static CultureInfo cul = new CultureInfo("en-US", false);
        /// <summary>
        /// mainForm is closed by ShowError when the user chooses to stop, and CloseProgram skips
        /// closing it. The constructor passes shownForm to Application.Run only if it is non-null
        /// after _app_start, and CloseProgram sets it back to null.
        /// </summary>
        public CEnhancedForm mainForm = null;
        public CEnhancedForm shownForm = null;
        public Color transColor = Color.Violet;
        public SolidBrush foreBrush = new SolidBrush(Color.Violet);
        /// <summary>
        /// The field has the same name as its type. The constructor creates it before initialize.
        /// AddRuntimeEvent uses it for objects that are not IEnhancedControl, and CloseProgram
        /// clears its htShemotAzamim table.
        /// </summary>
        public Dbasic.EnhancedControls.CEnhancedObject CEnhancedObject = null;
        /// <summary>
        /// Handler delegate shapes taking zero to three string arguments and returning a string.
        /// Every handler registered in initialize fits del0, and each one returns "".
        /// </summary>
        public delegate string del0();
        public delegate string del1(string a);
        public delegate string del2(string a, string b);
        public delegate string del3(string a, string b, string c);
        /// <summary>
        /// Set by CloseProgram, and by ShowError when the user answers No. Once it is set,
        /// ShowError returns true at once without showing a dialog, so errors raised during
        /// shutdown are not reported.
        /// </summary>
        public bool quitFlag = false;
        /// <summary>
        /// Maps handler names such as "_b11_click" to del0 delegates. Hashtable.Add throws
        /// ArgumentException on a repeated key, so every registered name must be unique.
        /// </summary>
        public Hashtable htSubs = new Hashtable();
        /// <summary>
        /// Maps control names to control objects. ShowError scans it for running timers.
        /// CloseProgram scans it to close forms, stop timers and dispose objects, and then empties
        /// it.
        /// </summary>
        public Hashtable htControls = new Hashtable();
        public System.Collections.Comparer caseCompare;
        public System.Collections.CaseInsensitiveComparer caseNotCompare;
        public CCompareNumbers numbersCompare;
        Other Other;
        public System.Text.ASCIIEncoding ae = new System.Text.ASCIIEncoding();
        /// <summary>
        /// dateFormat and timeFormat get fixed patterns in the constructor, and b4pdir gets the
        /// directory the executing assembly was loaded from.
        /// </summary>
        public string dateFormat, timeFormat, b4pdir;
        string[] var_args;
        string cPPC;
        /// <summary>
        /// Records the thread that runs the constructor, which is also the thread that runs
        /// Application.Run.
        /// </summary>
        public Thread tdRunning;
        public Exception lastError = null;
        public String sender = "";

		/// <summary>
		/// All work happens inside the constructor, so Main returns only after the message loop
		/// ends or loading fails.
		/// </summary>
		static void Main(string[] args) {
			new b4p(args);
		}
        /// <summary>
        /// Looks up the object by name. Objects that implement IEnhancedControl add the event
        /// themselves, and all others go through CEnhancedObject along with their name. A name
        /// missing from htControls makes the indexer return null, which fails the is test, so null
        /// is passed to CEnhancedObject.
        /// </summary>
        void AddRuntimeEvent(string name, string eventName, string subName) {
		    if (htControls[name] is IEnhancedControl)
			    ((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName, subName);
            else
    		    CEnhancedObject.AddRunTimeEvent(htControls[name], name, eventName, subName);
        }
        /// <summary>
        /// Every value stored here must implement IStream, because CloseProgram casts each entry to
        /// IStream before closing it.
        /// </summary>
        public Hashtable htStreams = new Hashtable();
        /// <summary>
        /// Returns true for identical strings, and also treats "" and "0" as equal in either order.
        /// No numeric parsing is done, so "1" and "01" compare unequal, and "0" with "" compares
        /// equal.
        /// </summary>
        public bool CompareEqual(string rSide, string lSide) {
            if ((lSide == "") && (rSide == "0") || (lSide == "0") && (rSide == "")) return true;
            return lSide == rSide;
        }
        string[] localVars = null;
        Random rnd = new Random();
        /// <summary>
        /// Reports a handler's exception and returns true when the program should stop: either it
        /// is already quitting, or the user chose No. It returns false when the user chooses to
        /// continue. The handlers in this class ignore the return value.
        /// </summary>
        public bool ShowError(Exception ex, string subName)
        {
            // Resets the cursor so the dialog is not shown under a wait cursor.
            Cursor.Current = Cursors.Default;
            if (quitFlag) return true;
            // A MessageBox runs its own message loop, so a timer left enabled would keep ticking
            // behind the dialog. With _timer1 at 50 ms, a tick that fails each time could open one
            // dialog after another. Running timers are therefore stopped for the duration of the
            // prompt.
            ArrayList disableTimers = new ArrayList();
            foreach (DictionaryEntry va in htControls) {
                object timer = va.Value;
                // Only entries that are System.Windows.Forms.Timer and currently enabled are
                // stopped and remembered. Timers that were already off are not touched and stay
                // off afterwards.
                if ((timer is System.Windows.Forms.Timer) && ((System.Windows.Forms.Timer)timer).Enabled) {
                    ((System.Windows.Forms.Timer)timer).Enabled = false;
                    disableTimers.Add(timer);
                }
            }
            // The default button is Yes (Button1). Choosing No sets quitFlag, closes the main form
            // if there is one, and returns before any timer is restarted, so the stopped timers
            // stay off.
            if (MessageBox.Show("An error occurred on sub " + subName + ".\r\n\r\n" + ex.Message + "\r\nContinue?", "Basic4ppc", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1) == DialogResult.No) {
                quitFlag = true;
                if (mainForm != null)
                    mainForm.Close();
                return true;
            }
            // After Yes, only the timers this call stopped are re-enabled, and their previous run
            // state is restored.
            foreach (System.Windows.Forms.Timer timer in disableTimers)
                timer.Enabled = true;
            return false;
        }
        /// <summary>
        /// Tears the program down. quitFlag is set first, so any error raised during teardown makes
        /// ShowError return silently instead of prompting. Streams are closed and cleared, then
        /// forms, timers and disposable controls are released.
        /// </summary>
        public void CloseProgram() {
            quitFlag = true;
            shownForm = null;
            // htShemotAzamim is cleared only when it is non-null.
            if (CEnhancedObject.htShemotAzamim != null) CEnhancedObject.htShemotAzamim.Clear();
            foreach (DictionaryEntry d in htStreams) {
                ((IStream)d.Value).Close();
            }
            htStreams.Clear();
            // Forms other than mainForm are closed. Timers are disabled so they cannot tick into
            // objects that are being disposed. The main form is not closed here, but it is still
            // disposed below if it implements IDisposable.
            foreach (DictionaryEntry d in htControls) {
                object o = d.Value;
                if ((o is CEnhancedForm) && (o != mainForm)) {
                    ((CEnhancedForm)o).Close();
                } else {
                    if (o is System.Windows.Forms.Timer) {
                        ((System.Windows.Forms.Timer)o).Enabled = false;
                    }
                }
                // Each Dispose is wrapped on its own and its exceptions are discarded, so one
                // failing control does not stop the rest of the loop.
                try {
                    if (o != null && o is System.IDisposable) ((System.IDisposable)o).Dispose();
                } catch { }
            }
            // After the registry is emptied, GC.Collect asks the runtime to reclaim the released
            // objects right away, and the cursor is reset in case a wait cursor was left showing.
            htControls.Clear();
            GC.Collect();
            Cursor.Current = Cursors.Default;
        }
		/// <summary>
		/// Runs the program from start to end. It sets up the helpers and paths, builds the
		/// controls, then runs _globals and _app_start, and finally blocks in Application.Run. Any
		/// exception that escapes, including one from inside the message loop, is shown as a load
		/// error, after which the constructor returns and Main ends.
		/// </summary>
		public b4p(string[] args) {
            try {
                var_args = args;
                // CEnhancedObject and Other must exist before initialize, because initialize loads
                // _image1's bitmap through Other and every control is constructed with this.
                CEnhancedObject = new CEnhancedObject(this);
                this.Other = new Other(this);
                // Fixed defaults, independent of the device culture.
                dateFormat = "MM/dd/yyyy";
                timeFormat = "HH:mm";
                tdRunning = Thread.CurrentThread;
                // b4pdir is the directory part of the assembly's CodeBase.
                b4pdir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
                // cPPC starts as "true". When the directory begins with the six-character prefix
                // file:\ that prefix is removed, so "file:\C:\app" becomes "C:\app". In that case
                // cPPC turns "false" unless the platform is WinCE.
                cPPC = "true";
                if (b4pdir.StartsWith(@"file:\")) {
                    b4pdir = b4pdir.Remove(0, 6);
                    if (Environment.OSVersion.Platform != PlatformID.WinCE) cPPC = "false";
                }
                // The order matters. initialize creates _form1 and _timer1, and both are null
                // until then, so _app_start would fail if it ran first.
                initialize();
                _globals();
                _app_start();
                // Application.Run blocks until the form passed to it closes. If no form was shown
                // during start-up, the constructor returns at once and the program ends.
                if (shownForm != null) Application.Run(shownForm);
            } catch (Exception E) {
                // Reached for errors such as a repeated key in htSubs or htControls, or any
                // exception thrown outside the handlers' own try blocks.
                MessageBox.Show("Error loading program." + "\n" + E.Message, "Basic4ppc", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// Fills htSubs with one del0 delegate per handler, then builds the About form (_form2) and
        /// the main form (_form1) with their controls. Each control is registered in htControls
        /// under its name string. A repeated name in either table throws, and the constructor
        /// catches that as a load error.
        /// </summary>
        public void initialize() {
            // The keys are the handler names with their leading underscore. They are the same
            // strings the handlers pass to ShowError.
            htSubs.Add("_menu2_click", new del0(_menu2_click));
            htSubs.Add("_b9_click", new del0(_b9_click));
            htSubs.Add("_b0_click", new del0(_b0_click));
            htSubs.Add("_b1_click", new del0(_b1_click));
            htSubs.Add("_b11_click", new del0(_b11_click));
            htSubs.Add("_b6_click", new del0(_b6_click));
            htSubs.Add("_b8_click", new del0(_b8_click));
            htSubs.Add("_menu3_click", new del0(_menu3_click));
            htSubs.Add("_app_start", new del0(_app_start));
            htSubs.Add("_menu1_click", new del0(_menu1_click));
            htSubs.Add("_b7_click", new del0(_b7_click));
            htSubs.Add("_b4_click", new del0(_b4_click));
            htSubs.Add("_b5_click", new del0(_b5_click));
            htSubs.Add("_b10_click", new del0(_b10_click));
            htSubs.Add("_timer1_tick", new del0(_timer1_tick));
            htSubs.Add("_b2_click", new del0(_b2_click));
            htSubs.Add("_bce_click", new del0(_bce_click));
            htSubs.Add("_b3_click", new del0(_b3_click));
            htSubs.Add("_globals", new del0(_globals));
#region Objects
            // The About form is built first, and its list box, title label and Exit menu are
            // attached to it.
            _form2 = new CEnhancedForm(this);
			_form2.name = "_form2";
			_form2.Text = "About";
			// Fills the form's graphics surface with its BackColor across its full width and
			// height, so the stored surface starts as a solid background.
			_form2.BackColor = Color.FromArgb(-1);
			_form2.graphics.FillRectangle(new SolidBrush(_form2.BackColor),0, 0, _form2.Width, _form2.Height);
			_form2.AddEvents();
			htControls.Add("_form2", _form2);
			// List box on the About form that holds five fixed lines of program information.
			_listbox1 = new CEnhancedListBox(this);
			_listbox1.name = "_listbox1";
			_listbox1.Left = 25;
			_listbox1.Top = 69;
			_listbox1.Width = 191;
			_listbox1.Height = 118;
			_listbox1.Text = "";
			_listbox1.BackColor = Color.FromArgb(-1);
			_listbox1.ForeColor = Color.FromArgb(-16777216);
			_listbox1.Enabled = true;
			_listbox1.Visible = true;
			// Builds a new Font from the control's current family and style, changing only the
			// size to 9. The same pattern sets the other controls' sizes.
			_listbox1.Font = new Font(_listbox1.Font.Name, 9, _listbox1.Font.Style);
			_listbox1.Items.Add("Версия: 2.0");
			_listbox1.Items.Add("Автор: Selrovel");
			_listbox1.Items.Add("http://barcode-tools.example");
			_listbox1.Items.Add("author@barcode-tools.example");
			_listbox1.Items.Add("123-456-789");
			_form2.Controls.Add(_listbox1);
			htControls.Add("_listbox1", _listbox1);
			_listbox1.AddEvents();
			// Large title label on the About form at font size 30.
			_label6 = new CEnhancedLabel(this);
			_label6.name = "_label6";
			_label6.Left = 20;
			_label6.Top = 20;
			_label6.Width = 208;
			_label6.Height = 47;
			_label6.Text = "Bar-code2";
			_label6.BackColor = Color.FromArgb(-1);
			_label6.ForeColor = Color.FromArgb(-16777216);
			_label6.Enabled = true;
			_label6.Visible = true;
			_label6.Font = new Font(_label6.Font.Name, 30, _label6.Font.Style);
			_form2.Controls.Add(_label6);
			htControls.Add("_label6", _label6);
			// Exit menu for the About form. AddToObject receives the form by its name string, and
			// _form2 was registered in htControls just above. Its click handler closes only
			// _form2.
			_menu3 = new CEnhancedMenu(this);
			_menu3.name = "_menu3";
			_menu3.Text = "Exit";
			_menu3.Enabled = true;
			_menu3.Checked = false;
			_menu3.AddToObject("_form2");
			_menu3.AddEvents();
			htControls.Add("_menu3", _menu3);
			// Main form. It holds the keypad, the digit display and the result lines.
			_form1 = new CEnhancedForm(this);
			_form1.name = "_form1";
			_form1.Text = "Bar-code2";
			_form1.BackColor = Color.FromArgb(-1);
			_form1.graphics.FillRectangle(new SolidBrush(_form1.BackColor),0, 0, _form1.Width, _form1.Height);
			_form1.AddEvents();
			htControls.Add("_form1", _form1);
			// Backspace button on the second row, between CLR and OK. It starts enabled, but the
			// first timer tick disables it while _tb1 is empty.
			_bce = new CEnhancedButton(this);
			_bce.name = "_bce";
			_bce.Left = 86;
			_bce.Top = 130;
			_bce.Width = 66;
			_bce.Height = 20;
			_bce.Text = "<--";
			_bce.BackColor = Color.FromArgb(-16777216);
			_bce.ForeColor = Color.FromArgb(-1);
			_bce.Enabled = true;
			_bce.Visible = true;
			_bce.Font = new Font(_bce.Font.Name, 9, _bce.Font.Style);
			_bce.AddEvents();
			_form1.Controls.Add(_bce);
			htControls.Add("_bce", _bce);
			// Second result line, below _info. _b11_click writes the region name here, or leaves
			// it empty.
			_info2 = new CEnhancedLabel(this);
			_info2.name = "_info2";
			_info2.Left = 2;
			_info2.Top = 180;
			_info2.Width = 238;
			_info2.Height = 25;
			_info2.Text = "";
			_info2.BackColor = Color.FromArgb(-1);
			_info2.ForeColor = Color.FromArgb(-16777216);
			_info2.Enabled = true;
			_info2.Visible = true;
			_info2.Font = new Font(_info2.Font.Name, 12, _info2.Font.Style);
			_form1.Controls.Add(_info2);
			htControls.Add("_info2", _info2);
			// First result line. _b11_click writes the valid, invalid or wrong-length message
			// here, and CLR and backspace clear it.
			_info = new CEnhancedLabel(this);
			_info.name = "_info";
			_info.Left = 2;
			_info.Top = 155;
			_info.Width = 238;
			_info.Height = 25;
			_info.Text = "";
			_info.BackColor = Color.FromArgb(-1);
			_info.ForeColor = Color.FromArgb(-16777216);
			_info.Enabled = true;
			_info.Visible = true;
			_info.Font = new Font(_info.Font.Name, 12, _info.Font.Style);
			_form1.Controls.Add(_info);
			htControls.Add("_info", _info);
			// Created disabled with a 50 ms interval. _app_start enables it once _form1 is shown,
			// so no tick reads the controls before the form is up.
			_timer1 = new CEnhancedTimer(this);
			_timer1.name = "_timer1";
			_timer1.Enabled = false;
			_timer1.Interval = 50;
			_timer1.AddEvents();
			htControls.Add("_timer1", _timer1);
			// The digit buttons form one row at Top 105, each 20 px wide and 22 px apart: 1 at
			// Left 10, 2 at 32 and so on, 9 at 186, and 0 last at 208.
			_b0 = new CEnhancedButton(this);
			_b0.name = "_b0";
			_b0.Left = 208;
			_b0.Top = 105;
			_b0.Width = 20;
			_b0.Height = 20;
			_b0.Text = "0";
			_b0.BackColor = Color.FromArgb(-16777216);
			_b0.ForeColor = Color.FromArgb(-1);
			_b0.Enabled = true;
			_b0.Visible = true;
			_b0.Font = new Font(_b0.Font.Name, 9, _b0.Font.Style);
			_b0.AddEvents();
			_form1.Controls.Add(_b0);
			htControls.Add("_b0", _b0);
			// OK button. It starts disabled, and only the 13-digit case in _timer1_tick enables
			// it.
			_b11 = new CEnhancedButton(this);
			_b11.name = "_b11";
			_b11.Left = 165;
			_b11.Top = 130;
			_b11.Width = 65;
			_b11.Height = 20;
			_b11.Text = "OK";
			_b11.BackColor = Color.FromArgb(-16777216);
			_b11.ForeColor = Color.FromArgb(-1);
			_b11.Enabled = false;
			_b11.Visible = true;
			_b11.Font = new Font(_b11.Font.Name, 9, _b11.Font.Style);
			_b11.AddEvents();
			_form1.Controls.Add(_b11);
			htControls.Add("_b11", _b11);
			// CLR button. Like backspace, it is switched off by the timer whenever _tb1 is empty
			// and on whenever _tb1 has text.
			_b10 = new CEnhancedButton(this);
			_b10.name = "_b10";
			_b10.Left = 10;
			_b10.Top = 130;
			_b10.Width = 65;
			_b10.Height = 20;
			_b10.Text = "CLR";
			_b10.BackColor = Color.FromArgb(-16777216);
			_b10.ForeColor = Color.FromArgb(-1);
			_b10.Enabled = true;
			_b10.Visible = true;
			_b10.Font = new Font(_b10.Font.Name, 9, _b10.Font.Style);
			_b10.AddEvents();
			_form1.Controls.Add(_b10);
			htControls.Add("_b10", _b10);
			_b9 = new CEnhancedButton(this);
			_b9.name = "_b9";
			_b9.Left = 186;
			_b9.Top = 105;
			_b9.Width = 20;
			_b9.Height = 20;
			_b9.Text = "9";
			_b9.BackColor = Color.FromArgb(-16777216);
			_b9.ForeColor = Color.FromArgb(-1);
			_b9.Enabled = true;
			_b9.Visible = true;
			_b9.Font = new Font(_b9.Font.Name, 9, _b9.Font.Style);
			_b9.AddEvents();
			_form1.Controls.Add(_b9);
			htControls.Add("_b9", _b9);
			_b8 = new CEnhancedButton(this);
			_b8.name = "_b8";
			_b8.Left = 164;
			_b8.Top = 105;
			_b8.Width = 20;
			_b8.Height = 20;
			_b8.Text = "8";
			_b8.BackColor = Color.FromArgb(-16777216);
			_b8.ForeColor = Color.FromArgb(-1);
			_b8.Enabled = true;
			_b8.Visible = true;
			_b8.Font = new Font(_b8.Font.Name, 9, _b8.Font.Style);
			_b8.AddEvents();
			_form1.Controls.Add(_b8);
			htControls.Add("_b8", _b8);
			_b7 = new CEnhancedButton(this);
			_b7.name = "_b7";
			_b7.Left = 142;
			_b7.Top = 105;
			_b7.Width = 20;
			_b7.Height = 20;
			_b7.Text = "7";
			_b7.BackColor = Color.FromArgb(-16777216);
			_b7.ForeColor = Color.FromArgb(-1);
			_b7.Enabled = true;
			_b7.Visible = true;
			_b7.Font = new Font(_b7.Font.Name, 9, _b7.Font.Style);
			_b7.AddEvents();
			_form1.Controls.Add(_b7);
			htControls.Add("_b7", _b7);
			_b6 = new CEnhancedButton(this);
			_b6.name = "_b6";
			_b6.Left = 120;
			_b6.Top = 105;
			_b6.Width = 20;
			_b6.Height = 20;
			_b6.Text = "6";
			_b6.BackColor = Color.FromArgb(-16777216);
			_b6.ForeColor = Color.FromArgb(-1);
			_b6.Enabled = true;
			_b6.Visible = true;
			_b6.Font = new Font(_b6.Font.Name, 9, _b6.Font.Style);
			_b6.AddEvents();
			_form1.Controls.Add(_b6);
			htControls.Add("_b6", _b6);
			_b5 = new CEnhancedButton(this);
			_b5.name = "_b5";
			_b5.Left = 98;
			_b5.Top = 105;
			_b5.Width = 20;
			_b5.Height = 20;
			_b5.Text = "5";
			_b5.BackColor = Color.FromArgb(-16777216);
			_b5.ForeColor = Color.FromArgb(-1);
			_b5.Enabled = true;
			_b5.Visible = true;
			_b5.Font = new Font(_b5.Font.Name, 9, _b5.Font.Style);
			_b5.AddEvents();
			_form1.Controls.Add(_b5);
			htControls.Add("_b5", _b5);
			_b4 = new CEnhancedButton(this);
			_b4.name = "_b4";
			_b4.Left = 76;
			_b4.Top = 105;
			_b4.Width = 20;
			_b4.Height = 20;
			_b4.Text = "4";
			_b4.BackColor = Color.FromArgb(-16777216);
			_b4.ForeColor = Color.FromArgb(-1);
			_b4.Enabled = true;
			_b4.Visible = true;
			_b4.Font = new Font(_b4.Font.Name, 9, _b4.Font.Style);
			_b4.AddEvents();
			_form1.Controls.Add(_b4);
			htControls.Add("_b4", _b4);
			_b3 = new CEnhancedButton(this);
			_b3.name = "_b3";
			_b3.Left = 54;
			_b3.Top = 105;
			_b3.Width = 20;
			_b3.Height = 20;
			_b3.Text = "3";
			_b3.BackColor = Color.FromArgb(-16777216);
			_b3.ForeColor = Color.FromArgb(-1);
			_b3.Enabled = true;
			_b3.Visible = true;
			_b3.Font = new Font(_b3.Font.Name, 9, _b3.Font.Style);
			_b3.AddEvents();
			_form1.Controls.Add(_b3);
			htControls.Add("_b3", _b3);
			_b2 = new CEnhancedButton(this);
			_b2.name = "_b2";
			_b2.Left = 32;
			_b2.Top = 105;
			_b2.Width = 20;
			_b2.Height = 20;
			_b2.Text = "2";
			_b2.BackColor = Color.FromArgb(-16777216);
			_b2.ForeColor = Color.FromArgb(-1);
			_b2.Enabled = true;
			_b2.Visible = true;
			_b2.Font = new Font(_b2.Font.Name, 9, _b2.Font.Style);
			_b2.AddEvents();
			_form1.Controls.Add(_b2);
			htControls.Add("_b2", _b2);
			_b1 = new CEnhancedButton(this);
			_b1.name = "_b1";
			_b1.Left = 10;
			_b1.Top = 105;
			_b1.Width = 20;
			_b1.Height = 20;
			_b1.Text = "1";
			_b1.BackColor = Color.FromArgb(-16777216);
			_b1.ForeColor = Color.FromArgb(-1);
			_b1.Enabled = true;
			_b1.Visible = true;
			_b1.Font = new Font(_b1.Font.Name, 9, _b1.Font.Style);
			_b1.AddEvents();
			_form1.Controls.Add(_b1);
			htControls.Add("_b1", _b1);
			// Hidden single-line box that stores the entered digits. It is never shown, so only
			// the digit, backspace and CLR handlers change its text, and the timer reads it.
			_tb1 = new CEnhancedTextBox(this);
			_tb1.name = "_tb1";
			_tb1.Left = 5;
			_tb1.Top = 240;
			_tb1.Width = 75;
			_tb1.Height = 22;
			_tb1.Text = "";
			_tb1.BackColor = Color.FromArgb(-1);
			_tb1.ForeColor = Color.FromArgb(-16777216);
			_tb1.Enabled = true;
			_tb1.Visible = false;
			_tb1.Font = new Font(_tb1.Font.Name, 9, _tb1.Font.Style);
			_tb1.multiline = false;
			_tb1.AddEvents();
			_form1.Controls.Add(_tb1);
			htControls.Add("_tb1", _tb1);
			// Third digit group (digits 8 to 13). Its starting "000000" matches the placeholder
			// the timer writes when _tb1 is empty, so the first tick changes nothing visible.
			_l3 = new CEnhancedLabel(this);
			_l3.name = "_l3";
			_l3.Left = 122;
			_l3.Top = 82;
			_l3.Width = 52;
			_l3.Height = 20;
			_l3.Text = "000000";
			_l3.BackColor = Color.FromArgb(-1);
			_l3.ForeColor = Color.FromArgb(-16777216);
			_l3.Enabled = true;
			_l3.Visible = true;
			_l3.Font = new Font(_l3.Font.Name, 10, _l3.Font.Style);
			_form1.Controls.Add(_l3);
			htControls.Add("_l3", _l3);
			// Second digit group (digits 2 to 7), placed between _l1 and _l3 on the same row.
			_l2 = new CEnhancedLabel(this);
			_l2.name = "_l2";
			_l2.Left = 61;
			_l2.Top = 82;
			_l2.Width = 52;
			_l2.Height = 20;
			_l2.Text = "000000";
			_l2.BackColor = Color.FromArgb(-1);
			_l2.ForeColor = Color.FromArgb(-16777216);
			_l2.Enabled = true;
			_l2.Visible = true;
			_l2.Font = new Font(_l2.Font.Name, 10, _l2.Font.Style);
			_form1.Controls.Add(_l2);
			htControls.Add("_l2", _l2);
			// Single-digit label for the first digit. It is only 10 px wide, room for one
			// character.
			_l1 = new CEnhancedLabel(this);
			_l1.name = "_l1";
			_l1.Left = 40;
			_l1.Top = 82;
			_l1.Width = 10;
			_l1.Height = 20;
			_l1.Text = "0";
			_l1.BackColor = Color.FromArgb(-1);
			_l1.ForeColor = Color.FromArgb(-16777216);
			_l1.Enabled = true;
			_l1.Visible = true;
			_l1.Font = new Font(_l1.Font.Name, 10, _l1.Font.Style);
			_form1.Controls.Add(_l1);
			htControls.Add("_l1", _l1);
			// Image at the top of _form1, spanning Top 0 to 95. The digit labels at Top 82 sit
			// over its lower edge.
			_image1 = new CEnhancedImage(this);
			_image1.name = "_image1";
			_image1.Left = 40;
			_image1.Top = 0;
			_image1.Width = 140;
			_image1.Height = 95;
			_image1.BackColor = Color.FromArgb(-657956);
			_image1.Enabled = true;
			_image1.Visible = true;
			_image1.MyImageMode = "cNormalImage";
			// The bitmap is loaded through Other by its embedded resource name.
			_image1.MyBitmap = Other.GetBitmapFromResource("b4p.kod.bmp");
			_image1.AddEvents();
			_form1.Controls.Add(_image1);
			htControls.Add("_image1", _image1);
			// About menu on _form1. Its click handler shows _form2.
			_menu1 = new CEnhancedMenu(this);
			_menu1.name = "_menu1";
			_menu1.Text = "About";
			_menu1.Enabled = true;
			_menu1.Checked = false;
			_menu1.AddToObject("_form1");
			_menu1.AddEvents();
			htControls.Add("_menu1", _menu1);
			// Exit menu on _form1. Its click handler closes _form1.
			_menu2 = new CEnhancedMenu(this);
			_menu2.name = "_menu2";
			_menu2.Text = "Exit";
			_menu2.Enabled = true;
			_menu2.Checked = false;
			_menu2.AddToObject("_form1");
			_menu2.AddEvents();
			htControls.Add("_menu2", _menu2);
#endregion
        }

#region Program code
        /// <summary>
        /// All control fields stay null until initialize assigns them, so no handler can run before
        /// the constructor has called initialize.
        /// </summary>
        private CEnhancedForm _form2 = null;
        private CEnhancedListBox _listbox1 = null;
        private CEnhancedLabel _label6 = null;
        private CEnhancedMenu _menu3 = null;
        private CEnhancedForm _form1 = null;
        private CEnhancedButton _bce = null;
        private CEnhancedLabel _info2 = null;
        private CEnhancedLabel _info = null;
        private CEnhancedTimer _timer1 = null;
        private CEnhancedButton _b0 = null;
        private CEnhancedButton _b11 = null;
        private CEnhancedButton _b10 = null;
        private CEnhancedButton _b9 = null;
        private CEnhancedButton _b8 = null;
        private CEnhancedButton _b7 = null;
        private CEnhancedButton _b6 = null;
        private CEnhancedButton _b5 = null;
        private CEnhancedButton _b4 = null;
        private CEnhancedButton _b3 = null;
        private CEnhancedButton _b2 = null;
        private CEnhancedButton _b1 = null;
        private CEnhancedTextBox _tb1 = null;
        private CEnhancedLabel _l3 = null;
        private CEnhancedLabel _l2 = null;
        private CEnhancedLabel _l1 = null;
        private CEnhancedImage _image1 = null;
        private CEnhancedMenu _menu1 = null;
        private CEnhancedMenu _menu2 = null;
        /// <summary>
        /// Empty handler. The constructor calls it between initialize and _app_start.
        /// </summary>
        string _globals() {
            try {
                return "";
            } catch (Exception m) {
                ShowError(m, "_globals"); return "";
            }
        }
        /// <summary>
        /// Appends "3" to _tb1. No digit handler checks the length, so a 14th digit is accepted,
        /// after which the timer keeps OK disabled and stops redrawing the labels.
        /// </summary>
        string _b3_click() {
            try {
                _tb1.Text = _tb1.Text+ "3";

                return "";
            } catch (Exception m) {
                ShowError(m, "_b3_click"); return "";
            }
        }
        /// <summary>
        /// Removes the last digit and clears both result lines, so a verdict is never left showing
        /// for a number that has changed. On empty text, Remove(-1, 1) throws into the catch and
        /// ShowError. The timer disables this button while _tb1 is empty.
        /// </summary>
        string _bce_click() {
            try {
                _tb1.Text = _tb1.Text.Remove(_tb1.Text.Length - 1, 1);
                _info.Text = "";
                _info2.Text = "";
                return "";
            } catch (Exception m) {
                ShowError(m, "_bce_click"); return "";
            }
        }
        /// <summary>
        /// Appends "2" to _tb1. The display updates on the next timer tick.
        /// </summary>
        string _b2_click() {
            try {
                _tb1.Text = _tb1.Text+ "2";

                return "";
            } catch (Exception m) {
                ShowError(m, "_b2_click"); return "";
            }
        }
        /// <summary>
        /// The timer polls _tb1 every 50 ms and redraws the three grouped labels from it. The digit
        /// buttons only append to _tb1, so the display changes on the next tick rather than inside
        /// the click handlers.
        /// </summary>
        string _timer1_tick() {
            try {
                // Any length other than 13, including lengths over 13, turns OK off. Only the
                // 13-digit block below turns it back on.
                if (_tb1.Text.Length != 13) {
                    _b11.Enabled = false;
                }

                // Backspace and CLR stay on while there is any digit to remove.
                if (_tb1.Text.Length != 0) {
                    _bce.Enabled = true;
                    _b10.Enabled = true;
                }

                // The empty case resets all three groups to their placeholders. This is also how
                // CLR's clearing shows on screen, one tick later.
                if (_tb1.Text.Length == 0) {
                    _l1.Text = "0";
                    _l2.Text = "000000";
                    _l3.Text = "000000";
                    _bce.Enabled = false;
                    _b10.Enabled = false;
                }

                // _l1 holds digit 1, _l2 holds digits 2 to 7, and _l3 holds digits 8 to 13. A
                // group that is only partly entered is padded with zeros to its full width. For
                // example, after "46012" the labels read "4", "601200", "000000". Each length
                // block sets the groups that have reached that point and puts the zero
                // placeholder back in any group further right.
                if (_tb1.Text.Length == 1) {
                    _l1.Text = _tb1.Text[0].ToString(cul);
                    _l2.Text = "000000";
                    _l3.Text = "000000";
                }

                if (_tb1.Text.Length == 2) {
                    _l1.Text = _tb1.Text[0].ToString(cul);
                    _l2.Text = _tb1.Text[1].ToString(cul)+ "00000";
                    _l3.Text = "000000";
                }

                if (_tb1.Text.Length == 3) {
                    _l1.Text = _tb1.Text[0].ToString(cul);
                    _l2.Text = _tb1.Text[1].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[2].ToString(cul)+ "0000";
                    _l3.Text = "000000";
                }

                if (_tb1.Text.Length == 4) {
                    _l1.Text = _tb1.Text[0].ToString(cul);
                    _l2.Text = _tb1.Text[1].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[2].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[3].ToString(cul)+ "000";
                    _l3.Text = "000000";
                }

                if (_tb1.Text.Length == 5) {
                    _l1.Text = _tb1.Text[0].ToString(cul);
                    _l2.Text = _tb1.Text[1].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[2].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[3].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[4].ToString(cul)+ "00";
                    _l3.Text = "000000";
                }

                if (_tb1.Text.Length == 6) {
                    _l1.Text = _tb1.Text[0].ToString(cul);
                    _l2.Text = _tb1.Text[1].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[2].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[3].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[4].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[5].ToString(cul)+ "0";
                    _l3.Text = "000000";
                }

                // At seven digits the second group is full, so no padding is added to _l2. _l3
                // still shows its full placeholder.
                if (_tb1.Text.Length == 7) {
                    _l1.Text = _tb1.Text[0].ToString(cul);
                    _l2.Text = _tb1.Text[1].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[2].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[3].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[4].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[5].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[6].ToString(cul);
                    _l3.Text = "000000";
                }

                // The eighth digit is the first to reach _l3. For "12345678" the labels read "1",
                // "234567", "800000".
                if (_tb1.Text.Length == 8) {
                    _l1.Text = _tb1.Text[0].ToString(cul);
                    _l2.Text = _tb1.Text[1].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[2].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[3].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[4].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[5].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[6].ToString(cul);
                    _l3.Text = _tb1.Text[7].ToString(cul)+ "00000";
                }

                if (_tb1.Text.Length == 9) {
                    _l1.Text = _tb1.Text[0].ToString(cul);
                    _l2.Text = _tb1.Text[1].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[2].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[3].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[4].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[5].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[6].ToString(cul);
                    _l3.Text = _tb1.Text[7].ToString(cul);
                    _l3.Text = _l3.Text + _tb1.Text[8].ToString(cul)+ "0000";
                }

                if (_tb1.Text.Length == 10) {
                    _l1.Text = _tb1.Text[0].ToString(cul);
                    _l2.Text = _tb1.Text[1].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[2].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[3].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[4].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[5].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[6].ToString(cul);
                    _l3.Text = _tb1.Text[7].ToString(cul);
                    _l3.Text = _l3.Text + _tb1.Text[8].ToString(cul);
                    _l3.Text = _l3.Text + _tb1.Text[9].ToString(cul)+ "000";
                }

                if (_tb1.Text.Length == 11) {
                    _l1.Text = _tb1.Text[0].ToString(cul);
                    _l2.Text = _tb1.Text[1].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[2].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[3].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[4].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[5].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[6].ToString(cul);
                    _l3.Text = _tb1.Text[7].ToString(cul);
                    _l3.Text = _l3.Text + _tb1.Text[8].ToString(cul);
                    _l3.Text = _l3.Text + _tb1.Text[9].ToString(cul);
                    _l3.Text = _l3.Text + _tb1.Text[10].ToString(cul)+ "00";
                }

                if (_tb1.Text.Length == 12) {
                    _l1.Text = _tb1.Text[0].ToString(cul);
                    _l2.Text = _tb1.Text[1].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[2].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[3].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[4].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[5].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[6].ToString(cul);
                    _l3.Text = _tb1.Text[7].ToString(cul);
                    _l3.Text = _l3.Text + _tb1.Text[8].ToString(cul);
                    _l3.Text = _l3.Text + _tb1.Text[9].ToString(cul);
                    _l3.Text = _l3.Text + _tb1.Text[10].ToString(cul);
                    _l3.Text = _l3.Text + _tb1.Text[11].ToString(cul)+ "0";
                }

                // The full 13-digit case fills every group with no padding, and it is the only
                // place OK is enabled. Lengths over 13 match no block, so the labels keep whatever
                // was last drawn.
                if (_tb1.Text.Length == 13) {
                    _l1.Text = _tb1.Text[0].ToString(cul);
                    _l2.Text = _tb1.Text[1].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[2].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[3].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[4].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[5].ToString(cul);
                    _l2.Text = _l2.Text + _tb1.Text[6].ToString(cul);
                    _l3.Text = _tb1.Text[7].ToString(cul);
                    _l3.Text = _l3.Text + _tb1.Text[8].ToString(cul);
                    _l3.Text = _l3.Text + _tb1.Text[9].ToString(cul);
                    _l3.Text = _l3.Text + _tb1.Text[10].ToString(cul);
                    _l3.Text = _l3.Text + _tb1.Text[11].ToString(cul);
                    _l3.Text = _l3.Text + _tb1.Text[12].ToString(cul);
                    _b11.Enabled = true;
                }

                return "";
            } catch (Exception m) {
                ShowError(m, "_timer1_tick"); return "";
            }
        }
        /// <summary>
        /// Clears the digits and both result lines. The labels return to zeros and CLR and
        /// backspace turn off on the next timer tick.
        /// </summary>
        string _b10_click() {
            try {
                _tb1.Text = "";
                _info.Text = "";
                _info2.Text = "";
                return "";
            } catch (Exception m) {
                ShowError(m, "_b10_click"); return "";
            }
        }
        /// <summary>
        /// Appends "5" to _tb1.
        /// </summary>
        string _b5_click() {
            try {
                _tb1.Text = _tb1.Text+ "5";

                return "";
            } catch (Exception m) {
                ShowError(m, "_b5_click"); return "";
            }
        }
        /// <summary>
        /// Appends "4" to _tb1.
        /// </summary>
        string _b4_click() {
            try {
                _tb1.Text = _tb1.Text+ "4";

                return "";
            } catch (Exception m) {
                ShowError(m, "_b4_click"); return "";
            }
        }
        /// <summary>
        /// Appends "7" to _tb1.
        /// </summary>
        string _b7_click() {
            try {
                _tb1.Text = _tb1.Text+ "7";

                return "";
            } catch (Exception m) {
                ShowError(m, "_b7_click"); return "";
            }
        }
        /// <summary>
        /// Opens the About form. Its contents were built once in initialize, so they are never
        /// rebuilt here.
        /// </summary>
        string _menu1_click() {
            try {
                _form2.show();

                return "";
            } catch (Exception m) {
                ShowError(m, "_menu1_click"); return "";
            }
        }
        /// <summary>
        /// Shows _form1 first and then starts the 50 ms timer, which from then on keeps the display
        /// and buttons in step with _tb1.
        /// </summary>
        string _app_start() {
            try {
                _form1.show();
                _timer1.Enabled = true;

                return "";
            } catch (Exception m) {
                ShowError(m, "_app_start"); return "";
            }
        }
        /// <summary>
        /// Closes the About form only. _form1 and the timer keep running.
        /// </summary>
        string _menu3_click() {
            try {
                _form2.close();

                return "";
            } catch (Exception m) {
                ShowError(m, "_menu3_click"); return "";
            }
        }
        /// <summary>
        /// Appends "8" to _tb1.
        /// </summary>
        string _b8_click() {
            try {
                _tb1.Text = _tb1.Text+ "8";

                return "";
            } catch (Exception m) {
                ShowError(m, "_b8_click"); return "";
            }
        }
        /// <summary>
        /// Appends "6" to _tb1.
        /// </summary>
        string _b6_click() {
            try {
                _tb1.Text = _tb1.Text+ "6";

                return "";
            } catch (Exception m) {
                ShowError(m, "_b6_click"); return "";
            }
        }
        /// <summary>
        /// Checks the entered number as an EAN-13 style code. It recomputes the check digit from
        /// the first twelve digits and compares it with the thirteenth. If they match, it sets
        /// _info to the valid message and _info2 to a region chosen from the three-digit prefix.
        /// Otherwise _info gets the invalid message, or the wrong-length message when the length is
        /// not 13.
        /// </summary>
        string _b11_click() {
            // Locals start empty or zero, and each is fully assigned on the 13-digit path before
            // it is read.
            String checkDigit = "";
            double onesDigit = 0;
            String prefix = "";
            double oddSum = 0;
            String weightedSum = "";
            double evenSum = 0;
            try {
                // prefix reads the first three characters before the length is checked, so this
                // handler needs at least three digits or the indexing throws into the catch. The
                // timer keeps _b11 enabled only when exactly 13 digits are present.
                prefix = _tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul);
                // Both result lines are cleared before anything is computed. If parsing throws
                // later, the lines stay empty rather than keeping an old verdict.
                _info.Text = "";
                _info2.Text = "";
                // The timer enables OK only at 13 digits, so the else branch runs only if the
                // length changed after the last tick enabled the button, within the 50 ms between
                // ticks.
                if (_tb1.Text.Length == 13) {
                    // evenSum adds the digits in even positions counting from one (indexes 1, 3, 5,
                    // 7, 9, 11), and oddSum below adds those in odd positions (indexes 0 to 10).
                    // The check digit at index 12 is in neither sum. For 4006381333931, evenSum
                    // is 0+6+8+3+3+3 = 23 and oddSum is 4+0+3+1+3+9 = 20.
                    evenSum = double.Parse(_tb1.Text[11].ToString(cul), cul)+ double.Parse(_tb1.Text[9].ToString(cul), cul)+ double.Parse(_tb1.Text[7].ToString(cul), cul)+ double.Parse(_tb1.Text[5].ToString(cul), cul)+ double.Parse(_tb1.Text[3].ToString(cul), cul)+ double.Parse(_tb1.Text[1].ToString(cul), cul);
                    oddSum = double.Parse(_tb1.Text[10].ToString(cul), cul)+ double.Parse(_tb1.Text[8].ToString(cul), cul)+ double.Parse(_tb1.Text[6].ToString(cul), cul)+ double.Parse(_tb1.Text[4].ToString(cul), cul)+ double.Parse(_tb1.Text[2].ToString(cul), cul)+ double.Parse(_tb1.Text[0].ToString(cul), cul);
                    // Weighted sum: the even-position digits count three times. For the example,
                    // 20 + 23*3 = 89. The largest possible value is 54 + 54*3 = 216, so it is
                    // always a whole number of at most three digits, formatted without a decimal
                    // point under en-US.
                    weightedSum = (oddSum+(evenSum*3)).ToString(cul);
                    // Only the ones digit of the weighted sum matters. Taking the last character
                    // of its text gives the same result as the sum mod 10, so 89 gives "9".
                    onesDigit = double.Parse(weightedSum[weightedSum.Length - 1].ToString(cul), cul);
                    // Turns the ones digit into the check digit. For 9, (10 - 9) % 10 = 1. For 0,
                    // the % 10 maps 10 back to 0, so the result is always a single digit from 0 to
                    // 9. With 4006381333931 the computed "1" matches the last digit.
                    checkDigit = ((10- onesDigit) % 10).ToString(cul);
                    // Both sides are single-digit strings here, so CompareEqual's special pairing
                    // of "" with "0" never applies, and this is a plain string comparison.
                    if (CompareEqual(checkDigit, _tb1.Text[12].ToString(cul))) {
                        // Checksum matched. For 4006381333931 the prefix 400 falls in the 400 to
                        // 440 range below, which sets the Germany label.
                        _info.Text = "Штрих-код верный";
                        // prefix is parsed as a number, so a prefix such as "001" counts as 1 and
                        // falls in 0..139. The range checks below are independent ifs with no
                        // else. Every match overwrites _info2, so when ranges overlap, the check
                        // that comes later in the source wins.
                        if ((double.Parse(prefix, cul) >= 0) && (double.Parse(prefix, cul) <= 139)) {
                            _info2.Text = "США";
                        }
                        if ((double.Parse(prefix, cul) >= 200) && (double.Parse(prefix, cul) <= 299)) {
                            _info2.Text = "Внутренняя нумерация";
                        }
                        if ((double.Parse(prefix, cul) >= 300) && (double.Parse(prefix, cul) <= 379)) {
                            _info2.Text = "Франция";
                        }
                        if ((double.Parse(prefix, cul) >= 400) && (double.Parse(prefix, cul) <= 440)) {
                            _info2.Text = "Германия";
                        }
                        if ((double.Parse(prefix, cul) >= 450) && (double.Parse(prefix, cul) <= 459)) {
                            _info2.Text = "Япония";
                        }
                        if ((double.Parse(prefix, cul) >= 490) && (double.Parse(prefix, cul) <= 499)) {
                            _info2.Text = "Япония";
                        }
                        if ((double.Parse(prefix, cul) >= 460) && (double.Parse(prefix, cul) <= 469)) {
                            _info2.Text = "Россия";
                        }
                        if ((double.Parse(prefix, cul) >= 500) && (double.Parse(prefix, cul) <= 509)) {
                            _info2.Text = "Великобритания";
                        }
                        if ((double.Parse(prefix, cul) >= 540) && (double.Parse(prefix, cul) <= 549)) {
                            _info2.Text = "Бельгия, Люксембург";
                        }
                        if ((double.Parse(prefix, cul) >= 570) && (double.Parse(prefix, cul) <= 579)) {
                            _info2.Text = "Дания";
                        }
                        if ((double.Parse(prefix, cul) >= 600) && (double.Parse(prefix, cul) <= 601)) {
                            _info2.Text = "ЮАР";
                        }
                        if ((double.Parse(prefix, cul) >= 640) && (double.Parse(prefix, cul) <= 649)) {
                            _info2.Text = "Финляндия";
                        }
                        if ((double.Parse(prefix, cul) >= 690) && (double.Parse(prefix, cul) <= 695)) {
                            _info2.Text = "Китай";
                        }
                        if ((double.Parse(prefix, cul) >= 700) && (double.Parse(prefix, cul) <= 709)) {
                            _info2.Text = "Норвегия";
                        }
                        if ((double.Parse(prefix, cul) >= 730) && (double.Parse(prefix, cul) <= 739)) {
                            _info2.Text = "Швеция";
                        }
                        if ((double.Parse(prefix, cul) >= 740) && (double.Parse(prefix, cul) <= 745)) {
                            _info2.Text = "Гватемала, Никарагуа, Коста-Рика, Сальвадор, Панама";
                        }
                        if ((double.Parse(prefix, cul) >= 754) && (double.Parse(prefix, cul) <= 755)) {
                            _info2.Text = "Канада";
                        }
                        if ((double.Parse(prefix, cul) >= 760) && (double.Parse(prefix, cul) <= 769)) {
                            _info2.Text = "Швейцария";
                        }
                        if ((double.Parse(prefix, cul) >= 789) && (double.Parse(prefix, cul) <= 790)) {
                            _info2.Text = "Бразилия";
                        }
                        if ((double.Parse(prefix, cul) >= 800) && (double.Parse(prefix, cul) <= 839)) {
                            _info2.Text = "Италия";
                        }
                        if ((double.Parse(prefix, cul) >= 840) && (double.Parse(prefix, cul) <= 849)) {
                            _info2.Text = "Испания";
                        }
                        if ((double.Parse(prefix, cul) >= 870) && (double.Parse(prefix, cul) <= 879)) {
                            _info2.Text = "Нидерланды";
                        }
                        if ((double.Parse(prefix, cul) >= 900) && (double.Parse(prefix, cul) <= 919)) {
                            _info2.Text = "Австрия";
                        }
                        if ((double.Parse(prefix, cul) >= 930) && (double.Parse(prefix, cul) <= 939)) {
                            _info2.Text = "Австралия";
                        }
                        if ((double.Parse(prefix, cul) >= 940) && (double.Parse(prefix, cul) <= 949)) {
                            _info2.Text = "Новая Зеландия";
                        }
                        if ((double.Parse(prefix, cul) >= 978) && (double.Parse(prefix, cul) <= 979)) {
                            _info2.Text = "Книги (ISBN)";
                        }
                        // The exact-code matches run after every range test, so they override any
                        // range result. Prefix "740" first gets the combined Central American text
                        // from the 740 to 745 range, then is replaced by the single-country name
                        // here. "380" falls in no range, because 300 to 379 ends just before it,
                        // so only its exact match sets a region.
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "380") {
                            _info2.Text = "Болгария";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "383") {
                            _info2.Text = "Словения";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "385") {
                            _info2.Text = "Хорватия";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "387") {
                            _info2.Text = "Босния-Герцеговина";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "470") {
                            _info2.Text = "Кыргызстан";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "471") {
                            _info2.Text = "Тайвань";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "474") {
                            _info2.Text = "Эстония";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "475") {
                            _info2.Text = "Латвия";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "476") {
                            _info2.Text = "Азербайджан";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "477") {
                            _info2.Text = "Литва";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "478") {
                            _info2.Text = "Узбекистан";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "479") {
                            _info2.Text = "Шри-Ланка";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "480") {
                            _info2.Text = "Филиппины";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "481") {
                            _info2.Text = "Белоруссия";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "484") {
                            _info2.Text = "Молдова";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "485") {
                            _info2.Text = "Армения";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "486") {
                            _info2.Text = "Грузия";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "487") {
                            _info2.Text = "Казахстан";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "489") {
                            _info2.Text = "Гонконг";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "520") {
                            _info2.Text = "Греция";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "528") {
                            _info2.Text = "Ливан";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "529") {
                            _info2.Text = "Кипр";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "530") {
                            _info2.Text = "Албания";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "531") {
                            _info2.Text = "Македония";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "535") {
                            _info2.Text = "Мальта";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "539") {
                            _info2.Text = "Ирландия";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "560") {
                            _info2.Text = "Португалия";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "569") {
                            _info2.Text = "Исландия";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "590") {
                            _info2.Text = "Польша";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "594") {
                            _info2.Text = "Румыния";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "599") {
                            _info2.Text = "Венгрия";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "603") {
                            _info2.Text = "Гана";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "608") {
                            _info2.Text = "Бахрейн";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "609") {
                            _info2.Text = "Маврикий";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "611") {
                            _info2.Text = "Марроко";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "613") {
                            _info2.Text = "Алжир";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "616") {
                            _info2.Text = "Кения";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "618") {
                            _info2.Text = "Берег Слоновой Кости";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "619") {
                            _info2.Text = "Тунис";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "621") {
                            _info2.Text = "Сирия";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "622") {
                            _info2.Text = "Египет";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "624") {
                            _info2.Text = "Ливия";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "625") {
                            _info2.Text = "Иордания";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "626") {
                            _info2.Text = "Иран";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "627") {
                            _info2.Text = "Кувейт";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "628") {
                            _info2.Text = "Саудовская Аравия";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "629") {
                            _info2.Text = "ОАЭ";
                        }
                        // Exact matches for 740 to 745 each override the combined label that the
                        // earlier 740 to 745 range set.
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "729") {
                            _info2.Text = "Израиль";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "740") {
                            _info2.Text = "Гватемала";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "741") {
                            _info2.Text = "Сальвадор";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "742") {
                            _info2.Text = "Гондурас";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "743") {
                            _info2.Text = "Никарагуа";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "744") {
                            _info2.Text = "Коста-Рика";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "745") {
                            _info2.Text = "Панама";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "746") {
                            _info2.Text = "Доминиканская республика";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "750") {
                            _info2.Text = "Мексика";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "759") {
                            _info2.Text = "Венесуэла";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "770") {
                            _info2.Text = "Колумбия";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "773") {
                            _info2.Text = "Уругвай";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "775") {
                            _info2.Text = "Перу";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "777") {
                            _info2.Text = "Боливия";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "779") {
                            _info2.Text = "Аргентина";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "780") {
                            _info2.Text = "Чили";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "784") {
                            _info2.Text = "Парагвай";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "786") {
                            _info2.Text = "Эквадор";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "850") {
                            _info2.Text = "Куба";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "858") {
                            _info2.Text = "Словакия";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "859") {
                            _info2.Text = "Чехия";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "860") {
                            _info2.Text = "Сербия и Черногория";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "865") {
                            _info2.Text = "Монголия";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "867") {
                            _info2.Text = "Северная Корея";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "869") {
                            _info2.Text = "Турция";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "880") {
                            _info2.Text = "Южная Корея";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "884") {
                            _info2.Text = "Камбоджа";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "885") {
                            _info2.Text = "Таиланд";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "888") {
                            _info2.Text = "Сингапур";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "890") {
                            _info2.Text = "Индия";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "893") {
                            _info2.Text = "Вьетнам";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "899") {
                            _info2.Text = "Индонезия";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "955") {
                            _info2.Text = "Малайзия";
                        }
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "958") {
                            _info2.Text = "Макао";
                        }
                        // Last test in the chain. Prefixes 978 and 979 were already handled by
                        // their range above, and 977 has only this exact match.
                        if (_tb1.Text[0].ToString(cul)+ _tb1.Text[1].ToString(cul)+ _tb1.Text[2].ToString(cul) == "977") {
                            _info2.Text = "Периодические издания, пресса(ISSN)";
                        }
                    } else {
                        // Checksum mismatch: _info reports an invalid code, and _info2 stays empty
                        // because it was cleared above.
                        _info.Text = "Штрих-код неверный";
                    }
                } else {
                    // Length other than 13 when OK was pressed. The message says the barcode was
                    // entered incorrectly.
                    _info.Text = "Введен не правильный штрих-код";
                }
                return "";
            } catch (Exception m) {
                ShowError(m, "_b11_click"); return "";
            }
        }
        /// <summary>
        /// Appends "1" to _tb1.
        /// </summary>
        string _b1_click() {
            try {
                _tb1.Text = _tb1.Text+ "1";

                return "";
            } catch (Exception m) {
                ShowError(m, "_b1_click"); return "";
            }
        }
        /// <summary>
        /// Appends "0" to _tb1.
        /// </summary>
        string _b0_click() {
            try {
                _tb1.Text = _tb1.Text+ "0";

                return "";
            } catch (Exception m) {
                ShowError(m, "_b0_click"); return "";
            }
        }
        /// <summary>
        /// Appends "9" to _tb1.
        /// </summary>
        string _b9_click() {
            try {
                _tb1.Text = _tb1.Text+ "9";

                return "";
            } catch (Exception m) {
                ShowError(m, "_b9_click"); return "";
            }
        }
        /// <summary>
        /// Closes _form1. If _form1 is the form passed to Application.Run, closing it ends the
        /// message loop and the constructor returns, ending the program.
        /// </summary>
        string _menu2_click() {
        	try {
				_form1.close();

				return "";
			} catch (Exception m) {
				ShowError(m, "_menu2_click"); return "";
			}
        }
#endregion
    }
}
