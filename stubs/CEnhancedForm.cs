// Stand-in for the outside runtime library Dbasic.EnhancedControls, which is not in the
// repository and is served by no registry. Written from the calls in src/b4p.cs.
using System.Drawing;
using System.Windows.Forms;
namespace Dbasic.EnhancedControls {
    /// <summary>
    /// A form whose client area is the 240 x 268 pixel screen the layout is written for. graphics
    /// draws on a bitmap shown as the form's background.
    /// </summary>
    public class CEnhancedForm : Form {
        b4p program;
        public string name;
        public Graphics graphics;
        public CEnhancedForm(b4p program) {
            this.program = program;
            ClientSize = new Size(240, 268);
            BackgroundImage = new Bitmap(240, 268);
            BackgroundImageLayout = ImageLayout.None;
            graphics = Graphics.FromImage(BackgroundImage);
            // Closing, by close() or the window's close box, ends the program on the main form and
            // only hides any other form, until the program itself is quitting.
            FormClosing += delegate(object sender, FormClosingEventArgs e) {
                if (this != program.mainForm && !program.quitFlag) {
                    e.Cancel = true;
                    Hide();
                }
            };
            FormClosed += delegate {
                if (this == program.mainForm) program.CloseProgram();
            };
        }
        /// <summary>
        /// This program registers no handler for a form's own events.
        /// </summary>
        public void AddEvents() {
        }
        /// <summary>
        /// The first form shown becomes the main form, which the program then runs with
        /// Application.Run; a form shown later is shown on screen at once.
        /// </summary>
        public void show() {
            if (program.mainForm == null) program.mainForm = this;
            else Show();
            program.shownForm = this;
        }
        /// <summary>
        /// Closes the form as its close box does: the main form ends the program, any other form
        /// is only hidden, so it can be shown again.
        /// </summary>
        public void close() {
            Close();
        }
    }
}
