// Stand-in for the outside runtime library Dbasic.EnhancedControls, which is not in the
// repository and is served by no registry. Written from the calls in src/b4p.cs.
using System;
using System.Collections;
using System.Reflection;
namespace Dbasic.EnhancedControls {
    /// <summary>
    /// Attaches a control's .NET events to the program's handlers in b4p.htSubs. Every control's
    /// AddEvents goes through AddRunTimeEvent.
    /// </summary>
    public class CEnhancedObject {
        b4p program;
        public Hashtable htShemotAzamim = new Hashtable();
        public CEnhancedObject(b4p program) {
            this.program = program;
        }
        /// <summary>
        /// Makes the event named eventName of control run htSubs[subName]. Nothing is attached
        /// when the program has no handler under subName.
        /// </summary>
        public void AddRunTimeEvent(object control, string name, string eventName, string subName) {
            b4p.del0 sub = (b4p.del0)program.htSubs[subName];
            if (sub == null) return;
            EventInfo e = control.GetType().GetEvent(eventName);
            e.AddEventHandler(control, Delegate.CreateDelegate(e.EventHandlerType, new Runner(sub), "Run"));
        }
        class Runner {
            b4p.del0 sub;
            public Runner(b4p.del0 sub) {
                this.sub = sub;
            }
            public void Run(object sender, EventArgs e) {
                sub();
            }
        }
    }
    public interface IEnhancedControl {
        void AddRunTimeEvent(string eventName, string subName);
    }
    public interface IStream {
        void Close();
    }
    public class CCompareNumbers {
    }
}
