/*
 * End-to-end tests of the barcode keypad program. RunningProgram starts the program's constructor
 * on its own STA thread and waits for the form named "_form1". Every later read or click is passed
 * to that form's UI thread through Invoke. State that the program's timer updates is checked by
 * polling with a 10 second limit. Each test presses the digit, CLR, backspace and OK keys or menu
 * items by name and compares the group labels and the two result lines.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Xunit;

namespace Dbasic.Tests {
    /// <summary>
    /// The program started as Main starts it: the b4p constructor runs the message loop on an STA
    /// thread. The test thread finds forms and controls by their name and works them through
    /// Invoke on that thread, polling with a time limit for what the 50 ms timer shows.
    /// </summary>
    sealed class RunningProgram : IDisposable {
        /// <summary>
        /// The constructor runs the message loop, so it returns only when the program ends; Join on
        /// this thread therefore tells whether Exit worked.
        /// </summary>
        public readonly Thread thread = new Thread(() => new b4p(new string[0]));
        public readonly Form keypad;

        public RunningProgram() {
            // Windows Forms needs a single-threaded apartment, and the state must be set before
            // Start.
            thread.SetApartmentState(ApartmentState.STA);
            // A background thread cannot keep the test process alive if the program never closes.
            thread.IsBackground = true;
            thread.Start();
            // OpenForms is read from the test thread while the UI thread may be adding forms, so a
            // changed collection throws and counts as not found yet. The handle must exist before
            // Invoke can be used on the form.
            keypad = Poll(() => {
                try {
                    return Application.OpenForms.OfType<CEnhancedForm>().FirstOrDefault(f => f.name == "_form1" && f.IsHandleCreated && !f.IsDisposed);
                } catch (InvalidOperationException) {
                    return null;
                }
            }, f => f != null);
            // Poll gives back its last read after the time limit, so null here means the form
            // never appeared.
            Assert.NotNull(keypad);
        }

        /// <summary>
        /// Reads at once, then every 20 ms until done or 10000 ms have passed. It returns the last
        /// value either way, so the caller does the asserting.
        /// </summary>
        static T Poll<T>(Func<T> read, Func<T, bool> done) {
            Stopwatch watch = Stopwatch.StartNew();
            T value = read();
            while (!done(value) && watch.ElapsedMilliseconds < 10000) {
                Thread.Sleep(20);
                value = read();
            }
            return value;
        }

        /// <summary>Waits until read gives expected, then asserts it.</summary>
        public void Expect<T>(T expected, Func<T> read) {
            // On a timeout the last value read is what the failed assertion reports.
            Assert.Equal(expected, Poll(read, v => Equals(v, expected)));
        }

        public T On<T>(Func<T> f) {
            return (T)keypad.Invoke(f);
        }

        /// <summary>The form, control or menu item whose name field is name; run on the UI thread.</summary>
        object Find(string name) {
            // Only each form's direct controls and top-level menu items are searched, and the
            // first match wins. Each item looked at must declare a public field called name.
            foreach (Form form in new[] { keypad }.Concat(Application.OpenForms.Cast<Form>())) {
                object[] items = new object[] { form }.Concat(form.Controls.Cast<object>()).ToArray();
                if (form.Menu != null) items = items.Concat(form.Menu.MenuItems.Cast<object>()).ToArray();
                object found = items.FirstOrDefault(o => (string)o.GetType().GetField("name").GetValue(o) == name);
                if (found != null) return found;
            }
            throw new ArgumentException("no control named " + name);
        }

        public T Get<T>(string name) {
            return On(() => (T)Find(name));
        }

        public void Click(string name) {
            On(() => {
                object o = Find(name);
                // Any object that is not a Button is cast to MenuItem.
                if (o is Button) ((Button)o).PerformClick();
                else ((MenuItem)o).PerformClick();
                // The result only satisfies On's return type.
                return 0;
            });
        }

        public void Keys(string digits) {
            // Each character picks the button "_b" plus that digit; for example, "46" clicks _b4
            // and then _b6.
            foreach (char d in digits) Click("_b" + d);
        }

        public string Text(string name) {
            return On(() => ((Control)Find(name)).Text);
        }

        public bool Enabled(string name) {
            return On(() => ((Control)Find(name)).Enabled);
        }

        public string Groups() {
            return Text("_l1") + " " + Text("_l2") + " " + Text("_l3");
        }

        public string[] Results() {
            return new[] { Text("_info"), Text("_info2") };
        }

        /// <summary>Presses OK once the timer has enabled it; returns the two result lines.</summary>
        public string[] Ok() {
            // OK is enabled by the timer only once 13 digits are in the buffer, so this waits
            // instead of clicking at once.
            Expect(true, () => Enabled("_b11"));
            Click("_b11");
            return Results();
        }

        /// <summary>CLR, then the code's digits, then OK.</summary>
        public string[] Check(string code) {
            // CLR first, so digits from an earlier check do not carry over.
            Click("_b10");
            Keys(code);
            return Ok();
        }

        public void Dispose() {
            // Skipped when the program has already ended, as in the Exit test, because Invoke
            // needs a live form.
            if (!keypad.IsDisposed) {
                Click("_menu2");
                thread.Join(10000);
            }
        }
    }

    public class KeypadTests {
        const string Valid = "Штрих-код верный";

        [Fact]
        public void StartShowsAnEmptyKeypadAndExitEndsTheProgram() {
            using (RunningProgram p = new RunningProgram()) {
                // Polled because the 50 ms timer sets the enabled state after start.
                p.Expect(false, () => p.Enabled("_b11") || p.Enabled("_b10") || p.Enabled("_bce"));
                Assert.Equal("0 000000 000000", p.Groups());
                Assert.True(p.On(() => p.keypad.Visible));
                p.Click("_menu2");
                Assert.True(p.thread.Join(10000), "the constructor returned after Exit");
                Assert.True(p.keypad.IsDisposed);
            }
        }

        [Fact]
        public void DigitKeysFillTheGroupsAndOkIsEnabledAtThirteenDigitsOnly() {
            using (RunningProgram p = new RunningProgram()) {
                p.Keys("46012");
                // Digits fill the groups from the left, and places not yet typed show 0.
                p.Expect("4 601200 000000", p.Groups);
                Assert.False(p.Enabled("_b11"));
                p.Keys("3456789");
                p.Expect("4 601234 567890", p.Groups);
                Assert.False(p.Enabled("_b11"));
                p.Keys("1");
                p.Expect("4 601234 567891", p.Groups);
                Assert.True(p.Enabled("_b11"));
                p.Keys("5");
                // A fourteenth digit turns OK off again.
                p.Expect(false, () => p.Enabled("_b11"));
            }
        }

        [Fact]
        public void OkJudgesTheCheckDigit() {
            using (RunningProgram p = new RunningProgram()) {
                // With EAN-13 weights 1,3,1,3… the first twelve digits sum to 89. (10 - 9) gives
                // check digit 1, so a final 2 fails.
                Assert.Equal(new[] { Valid, "Германия" }, p.Check("4006381333931"));
                Assert.Equal(new[] { "Штрих-код неверный", "" }, p.Check("4006381333932"));
                // The weighted sum is 40, so the check digit is 0, not 10.
                Assert.Equal(new[] { Valid, "Россия" }, p.Check("4600000000060"));
            }
        }

        [Fact]
        public void OkNamesTheCountryFromThePrefix() {
            using (RunningProgram p = new RunningProgram()) {
                Assert.Equal(new[] { Valid, "Книги (ISBN)" }, p.Check("9780000000002"));
                // 740 lies in the 740-745 range, but its own name wins.
                Assert.Equal(new[] { Valid, "Гватемала" }, p.Check("7401234567896"));
                // 1+4×3 = 13, so 7 is the check digit. Prefix 140 names no country, which leaves
                // the second line empty.
                Assert.Equal(new[] { Valid, "" }, p.Check("1400000000007"));
            }
        }

        [Fact]
        public void BackspaceRemovesTheLastDigitAndItsGroupAndTheResults() {
            using (RunningProgram p = new RunningProgram()) {
                p.Keys("46");
                p.Expect("4 600000 000000", p.Groups);
                p.Click("_bce");
                p.Expect("4 000000 000000", p.Groups);
                p.Keys("6012345");
                p.Expect("4 601234 500000", p.Groups);
                p.Click("_bce");
                p.Expect("4 601234 000000", p.Groups);
                p.Keys("000000");
                Assert.Equal(new[] { Valid, "Россия" }, p.Ok());
                // Backspace clears both result lines. The last group still reads 000000 because
                // the digit removed was a 0.
                p.Click("_bce");
                Assert.Equal(new[] { "", "" }, p.Results());
                p.Expect("4 601234 000000", p.Groups);
            }
        }

        [Fact]
        public void ClrEmptiesTheBufferAndTheResults() {
            using (RunningProgram p = new RunningProgram()) {
                Assert.Equal(new[] { Valid, "Германия" }, p.Check("4006381333931"));
                p.Click("_b10");
                Assert.Equal(new[] { "", "" }, p.Results());
                p.Expect("0 000000 000000", p.Groups);
                // After CLR the buffer is empty, so CLR and backspace are off too.
                p.Expect(false, () => p.Enabled("_b10") || p.Enabled("_bce"));
            }
        }

        [Fact]
        public void AboutShowsItsFormAndItsExitOnlyHidesIt() {
            using (RunningProgram p = new RunningProgram()) {
                p.Click("_menu1");
                Form about = p.Get<Form>("_form2");
                p.Expect(true, () => p.On(() => about.Visible));
                Assert.Equal("About", p.On(() => about.Text));
                Assert.Equal(new[] { "Версия: 2.0", "Автор: Selrovel", "http://barcode-tools.example", "author@barcode-tools.example", "123-456-789" },
                    p.On(() => p.Get<ListBox>("_listbox1").Items.Cast<string>().ToArray()));
                // Closing the about form only hides it, since it is not the main form, so _menu1
                // shows the same form again.
                p.Click("_menu3");
                p.Expect(false, () => p.On(() => about.Visible));
                Assert.True(p.On(() => p.keypad.Visible));
                p.Click("_menu1");
                p.Expect(true, () => p.On(() => about.Visible));
            }
        }
    }
}
