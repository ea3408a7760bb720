/*
 * Base for the UI tests: each test runs in a fresh temporary folder, made current, that holds a
 * copy of the built database, plus an ini file beside the running executable, and Dispose undoes
 * all of this. Two WinForms timers tick every 50 ms on the UI thread, also inside the loops of
 * MessageBox and ShowDialog, so they can answer a message box or hand a modal dialog to the test
 * while the call that opened it still blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tida.Tests
{
    /// <summary>
    /// Each test runs in a temporary folder with a copy of the built Tida.mdb, and with a copy of
    /// Tida.ini beside the running executable, where Util reads it. Message boxes are answered
    /// with Answer and their texts kept in Messages; a modal dialog is handed to OnDialog.
    /// </summary>
    public abstract class TidaTest : IDisposable
    {
        /// <summary>
        /// The test's own folder, which Dispose deletes together with all its contents.
        /// </summary>
        protected readonly string Dir;
        protected readonly string IniFile;
        protected readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Each message box gets this result, and it is Yes by default, so confirmations go ahead.
        /// </summary>
        protected DialogResult Answer = DialogResult.Yes;
        private readonly string _oldDir = Environment.CurrentDirectory;
        private readonly Timer _boxTimer = new Timer { Interval = 50 };
        private readonly Timer _dialogTimer = new Timer { Interval = 50 };
        /// <summary>
        /// A one-shot callback that OnDialog sets and that is cleared when it runs.
        /// </summary>
        private Action<Form> _dialog;

        protected TidaTest()
        {
            string output = AppDomain.CurrentDomain.BaseDirectory;
            // The name of the output folder's parent, e.g. Debug for bin/Debug/net48, picks the
            // matching build of src.
            string configuration = new DirectoryInfo(output).Parent.Name;
            Dir = Path.Combine(Path.GetTempPath(), "tida-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            File.Copy(Path.Combine(output, "..", "..", "..", "..", "src", "bin", configuration, "net48", "Tida.mdb"),
                Path.Combine(Dir, "Tida.mdb"));
            Environment.CurrentDirectory = Dir;

            // Application.ExecutablePath is the test host's executable, so the ini goes beside it,
            // and an existing file there is overwritten.
            IniFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Tida.ini");
            File.Copy(Path.Combine(output, "Tida.ini"), IniFile, true);

            _boxTimer.Tick += delegate
            {
                // The open forms are copied to a list first, because setting DialogResult closes
                // the box and changes OpenForms while it is being read.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Messages.Add((string)Field<object>(box, "msgbox_text"));
                    box.DialogResult = Answer;
                }
            };
            _dialogTimer.Tick += delegate
            {
                // Only a modal form from Tida's own assembly counts, which leaves out the message
                // boxes.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Assembly == typeof(FMain).Assembly);
                if (dialog != null && _dialog != null)
                {
                    // The callback is cleared before act runs, so later ticks, including ticks
                    // inside a dialog that act itself opens, cannot hand the same dialog over
                    // again.
                    Action<Form> act = _dialog;
                    _dialog = null;
                    act(dialog);
                }
            };
            _boxTimer.Start();
            _dialogTimer.Start();
        }

        public void Dispose()
        {
            // The timers are disposed first so that no tick touches a form being disposed, and
            // OpenForms is copied because disposing a form removes it from that collection.
            _boxTimer.Dispose();
            _dialogTimer.Dispose();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            // The old directory is made current again before Dir is deleted, because a folder in
            // use as the current directory cannot be removed on Windows.
            Environment.CurrentDirectory = _oldDir;
            File.Delete(IniFile);
            Directory.Delete(Dir, true);
        }

        /// <summary>The next modal dialog of Tida's is handed to act, which closes it.</summary>
        protected void OnDialog(Action<Form> act)
        {
            // This must be called before the step that opens the dialog, because that step blocks
            // until the dialog closes.
            _dialog = act;
        }

        /// <summary>Starts the program as Main does and shows its window.</summary>
        protected FMain Start()
        {
            FMain main = new FMain();
            main.Show();
            return main;
        }

        protected static T Field<T>(object target, string name)
        {
            // The loop walks up the base types, because asking a derived type does not return a
            // private field that a base class declares.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        protected static object Call(object target, string method, params object[] args)
        {
            // Only non-public instance methods are searched, so a public method is not found.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        protected static void Click(object form, string button)
        {
            Field<Button>(form, button).PerformClick();
        }

        /// <summary>Types a project into the settings dialog and clicks Lägg till.</summary>
        protected static void AddProject(Form settings, string number, string name)
        {
            Field<TextBox>(settings, "tbProjectNumber").Text = number;
            Field<TextBox>(settings, "tbProjectName").Text = name;
            Click(settings, "btnAddProject");
        }

        protected void Sql(string sql)
        {
            // Opens a separate SQLite connection to the database copy, apart from the program's
            // own connection.
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(Dir, "Tida.mdb")))
            {
                conn.Open();
                using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                    cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The rows of a query, each column as text.</summary>
        protected List<string> Rows(string sql)
        {
            List<string> rows = new List<string>();
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(Dir, "Tida.mdb")))
            {
                conn.Open();
                using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetValue(i) is DateTime
                            ? ((DateTime)reader.GetValue(i)).ToString("yyyy-MM-dd HH:mm:ss") : reader.GetValue(i).ToString())));
                }
            }
            return rows;
        }

        /// <summary>Projects P100 "Kund" (Id 1) and P200 "Intern" (Id 2).</summary>
        protected void AddProjects()
        {
            // Both projects are inserted in one statement, and the stamps in the tests refer to
            // them by the Ids 1 and 2.
            Sql("INSERT INTO Projects (ProjectNumber, ProjectName) VALUES ('P100', 'Kund'), ('P200', 'Intern')");
        }

        /// <summary>A stamp stored as Jet stores it: the date at midnight, the time on 1899-12-30.</summary>
        protected void AddStamp(DateTime at, int inOut, int projectId)
        {
            // E.g. an out-stamp at 12:00 on 2026-01-05 for project 1 inserts '2026-01-05
            // 00:00:00', '1899-12-30 12:00:00', 0, 1.
            Sql(string.Format("INSERT INTO Tida (DateT, TimeT, InOut, ProjectId) VALUES ('{0:yyyy-MM-dd} 00:00:00', '1899-12-30 {0:HH:mm:ss}', {1}, {2})",
                at, inOut, projectId));
        }

        /// <summary>
        /// dup and dup2 from libc work on raw file descriptors, so Stderr needs a Unix-like system.
        /// </summary>
        [DllImport("libc")]
        private static extern int dup(int fd);

        [DllImport("libc")]
        private static extern int dup2(int fd, int fd2);

        /// <summary>What native code writes to stderr while action runs.</summary>
        protected string Stderr(Action action)
        {
            string file = Path.Combine(Dir, "stderr.txt");
            using (FileStream stream = new FileStream(file, FileMode.Create))
            {
                // A copy of descriptor 2 keeps the real stderr so it can be restored.
                int saved = dup(2);
                // Points descriptor 2 at the file by using the stream's handle as a descriptor, so
                // native writes land in the file.
                dup2((int)stream.SafeFileHandle.DangerousGetHandle(), 2);
                try
                {
                    action();
                }
                finally
                {
                    // This is done in finally, so stderr is given back even when the action
                    // throws.
                    dup2(saved, 2);
                }
            }
            return File.ReadAllText(file);
        }
    }
}
