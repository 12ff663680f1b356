// Stand-in for the outside runtime library Dbasic.EnhancedControls, which is not in the
// repository and is served by no registry. Written from the calls in src/b4p.cs.
using System.Drawing;
namespace Dbasic.EnhancedControls {
    public class Other {
        b4p program;
        public Other(b4p program) {
            this.program = program;
        }
        /// <summary>
        /// Returns the bitmap embedded in the program's executable under exactly this name, as a
        /// copy that no longer needs the resource stream.
        /// </summary>
        public Bitmap GetBitmapFromResource(string name) {
            using (Bitmap held = new Bitmap(program.GetType().Assembly.GetManifestResourceStream(name)))
                return new Bitmap(held);
        }
    }
}
