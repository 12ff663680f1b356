// Stand-in for the outside runtime library Dbasic.EnhancedControls, which is not in the
// repository and is served by no registry. Written from the calls in src/b4p.cs. Each control
// is the Windows Forms control of its kind; name is its key in b4p.htControls, and AddEvents
// attaches the handlers registered in b4p.htSubs under that name.
using System.Drawing;
using System.Windows.Forms;
namespace Dbasic.EnhancedControls {
    public class CEnhancedButton : Button {
        b4p program;
        public string name;
        public CEnhancedButton(b4p program) {
            this.program = program;
        }
        public void AddEvents() {
            program.CEnhancedObject.AddRunTimeEvent(this, name, "Click", name + "_click");
        }
    }
    public class CEnhancedTimer : Timer {
        b4p program;
        public string name;
        public CEnhancedTimer(b4p program) {
            this.program = program;
        }
        public void AddEvents() {
            program.CEnhancedObject.AddRunTimeEvent(this, name, "Tick", name + "_tick");
        }
    }
    public class CEnhancedMenu : MenuItem {
        b4p program;
        public string name;
        public CEnhancedMenu(b4p program) {
            this.program = program;
        }
        /// <summary>
        /// Adds this item to the menu bar of the form stored in htControls under formKey.
        /// </summary>
        public void AddToObject(string formKey) {
            Form form = (Form)program.htControls[formKey];
            if (form.Menu == null) form.Menu = new MainMenu();
            form.Menu.MenuItems.Add(this);
        }
        public void AddEvents() {
            program.CEnhancedObject.AddRunTimeEvent(this, name, "Click", name + "_click");
        }
    }
    public class CEnhancedLabel : Label {
        public string name;
        public CEnhancedLabel(b4p program) {
        }
    }
    // The program registers no handler for the list box, the text box or the image, so their
    // AddEvents attach nothing.
    public class CEnhancedListBox : ListBox {
        public string name;
        public CEnhancedListBox(b4p program) {
        }
        public void AddEvents() {
        }
    }
    public class CEnhancedTextBox : TextBox {
        public string name;
        public CEnhancedTextBox(b4p program) {
        }
        public bool multiline {
            set { Multiline = value; }
        }
        public void AddEvents() {
        }
    }
    public class CEnhancedImage : PictureBox {
        public string name;
        public CEnhancedImage(b4p program) {
        }
        /// <summary>
        /// "cNormalImage", the only mode this program uses, shows the bitmap at its own size from
        /// the top left.
        /// </summary>
        public string MyImageMode {
            set { if (value == "cNormalImage") SizeMode = PictureBoxSizeMode.Normal; }
        }
        public Bitmap MyBitmap {
            set { Image = value; }
        }
        public void AddEvents() {
        }
    }
}
