using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace PRParser.Tests
{
	/// <summary>
	/// Runs each test of Tests in its own process, since frmMain keeps its criteria in statics
	/// and stops its loops for good once its window closes. In that process the program starts
	/// as its Main starts it, on a UI thread of its own, and the test drives it from outside:
	/// it clicks menus and buttons with BeginInvoke, reads the forms with Invoke, and answers
	/// the file dialogs and message boxes, which under Mono are Forms in Application.OpenForms.
	/// </summary>
	static class Driver
	{
		public static frmMain MainForm;
		public static string WorkDir;
		static readonly string Root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Driver).Assembly.Location), "..", ".."));

		static int Main(string[] args)
		{
			if (args.Length == 2 && args[0] == "--one")
				return RunOne(args[1]);

			// The Windows variables the program reads, set as Windows sets them, and the
			// stand-ins on the PATH, as the README's start command has them
			SetDefault("MONO_IOMAP", "all");
			SetDefault("SystemDrive", "C:");
			SetDefault("SystemRoot", "C:\\WINDOWS");
			SetDefault("windir", "C:\\WINDOWS");
			SetDefault("ProgramFiles", "C:\\Program Files");
			Environment.SetEnvironmentVariable("PATH", Path.Combine(Root, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH"));

			int passed = 0, failed = 0;
			foreach (MethodInfo test in typeof(Tests).GetMethods(BindingFlags.Public | BindingFlags.Static))
			{
				if (args.Length > 0 && !args.Contains(test.Name))
					continue;
				ProcessStartInfo info = new ProcessStartInfo("mono", "--debug \"" + typeof(Driver).Assembly.Location + "\" --one " + test.Name);
				info.UseShellExecute = false;
				// A home of its own, since Mono's file dialog keeps its last folder there
				string home = Path.Combine(Path.GetTempPath(), "prparser-home-" + Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(home);
				info.EnvironmentVariables["HOME"] = home;
				Process child = Process.Start(info);
				bool ok = child.WaitForExit(180000) && child.ExitCode == 0;
				if (!child.HasExited)
					child.Kill();
				Console.WriteLine((ok ? "PASS " : "FAIL ") + test.Name);
				Directory.Delete(home, true);
				if (ok) passed++; else failed++;
			}
			Console.WriteLine(passed + " passed, " + failed + " failed");
			return failed == 0 ? 0 : 1;
		}

		[System.Runtime.InteropServices.DllImport("libc")]
		static extern void _exit(int code);

		static void SetDefault(string name, string value)
		{
			if (Environment.GetEnvironmentVariable(name) == null)
				Environment.SetEnvironmentVariable(name, value);
		}

		static int RunOne(string name)
		{
			WorkDir = Path.Combine(Path.GetTempPath(), "prparser-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(WorkDir);
			foreach (string file in Directory.GetFiles(Path.Combine(Root, "tests", "data")))
				File.Copy(file, Path.Combine(WorkDir, Path.GetFileName(file)));
			Environment.CurrentDirectory = WorkDir;
			// A test may prepare its folder before the program starts, in a method <test>_Setup
			MethodInfo setup = typeof(Tests).GetMethod(name + "_Setup", BindingFlags.NonPublic | BindingFlags.Static);
			if (setup != null)
				setup.Invoke(null, null);

			Thread ui = new Thread(delegate() {
				typeof(frmMain).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.IsBackground = true;
			ui.Start();
			for (int i = 0; MainForm == null; i++)
			{
				if (i > 300)
					throw new Exception("the main window did not open");
				Thread.Sleep(100);
				try { MainForm = Application.OpenForms.OfType<frmMain>().FirstOrDefault(); }
				catch (InvalidOperationException) { }
			}

			int code = 0;
			try
			{
				typeof(Tests).GetMethod(name).Invoke(null, null);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(name + ": " + e.InnerException);
				code = 1;
			}
			try { Directory.Delete(WorkDir, true); } catch (IOException) { }
			// Ends at once: the forms are left as they are, and no finalizer disposes them
			_exit(code);
			return code;
		}

		// Runs on the UI thread and waits for the result
		public static T UI<T>(Func<T> f)
		{
			return (T)MainForm.Invoke(f);
		}

		public static void UI(Action a)
		{
			MainForm.Invoke(a);
		}

		// Starts an action on the UI thread without waiting, so that a modal dialog it opens
		// can be answered
		public static void Post(Action a)
		{
			MainForm.BeginInvoke(a);
		}

		public static T WaitFor<T>(string what, Func<T> probe) where T : class
		{
			for (int i = 0; i < 300; i++)
			{
				T found = UI(probe);
				if (found != null)
					return found;
				Thread.Sleep(100);
			}
			throw new Exception("timed out waiting for " + what);
		}

		public static void WaitUntil(string what, Func<bool> condition)
		{
			WaitFor(what, () => condition() ? "" : null);
		}

		public static Form WaitForm(string what, Func<Form, bool> match)
		{
			return WaitFor(what, () => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f)));
		}

		public static T WaitForm<T>() where T : Form
		{
			return (T)WaitForm(typeof(T).Name, f => f is T);
		}

		// A field of the form or of the form it derives from
		public static T Get<T>(object owner, string field)
		{
			for (Type type = owner.GetType(); ; type = type.BaseType)
			{
				FieldInfo info = type.GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (info != null)
					return (T)info.GetValue(owner);
			}
		}

		// Clicks a menu item or button as a user would, so it must be enabled
		public static void Click(object owner, string field)
		{
			object item = Get<object>(owner, field);
			Check(UI(() => item is MenuItem ? ((MenuItem)item).Enabled : ((Button)item).Enabled), field + " is enabled");
			Post(delegate() {
				if (item is MenuItem) ((MenuItem)item).PerformClick(); else ((Button)item).PerformClick();
			});
		}

		public static void SetText(object owner, string field, string text)
		{
			UI(() => Get<Control>(owner, field).Text = text);
		}

		public static void Raise(Control control, string onEvent, EventArgs e)
		{
			Post(() => control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e }));
		}

		public static Control Find(Control parent, Func<Control, bool> match)
		{
			foreach (Control child in parent.Controls)
			{
				if (match(child))
					return child;
				Control found = Find(child, match);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Clicks a button of the message box that is open or opens next, and returns its caption.
		/// </summary>
		public static string Answer(string button)
		{
			Form box = WaitForm("a message box", f => f.GetType().Name == "MessageBoxForm");
			string caption = UI(() => box.Text);
			Post(() => ((Button)Find(box, c => c is Button && c.Text.Replace("&", "") == button)).PerformClick());
			WaitUntil("the message box to close", () => !box.Visible);
			return caption;
		}

		/// <summary>
		/// Types a path into the file dialog that is open or opens next, and confirms it.
		/// </summary>
		public static void ChooseFile(string path)
		{
			Form dialog = WaitForm("a file dialog", f => f.GetType().Name == "DialogForm");
			UI(delegate() {
				Find(dialog, c => c is ComboBox && c.Parent == dialog && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown).Text = path;
				((Button)Find(dialog, c => c is Button && (c.Text == "Open" || c.Text == "Save"))).PerformClick();
			});
			WaitUntil("the file dialog to close", () => !dialog.Visible);
		}

		// Closes the file dialog that is open or opens next with Cancel
		public static void CancelFile()
		{
			Form dialog = WaitForm("a file dialog", f => f.GetType().Name == "DialogForm");
			UI(() => ((Button)Find(dialog, c => c is Button && c.Text == "Cancel")).PerformClick());
			WaitUntil("the file dialog to close", () => !dialog.Visible);
		}

		public static void Check(bool condition, string what)
		{
			if (!condition)
				throw new Exception("check failed: " + what);
		}

		public static void Equal(object expected, object actual, string what)
		{
			if (!Equals(expected, actual))
				throw new Exception(what + ": expected <" + expected + "> but was <" + actual + ">");
		}
	}
}
