using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SalesManagement.App;

namespace SalesManagement.Tests
{
    /// <summary>
    /// The database that this assembly's config names, made anew as the program makes it; the
    /// forms the program opens all read it, so the classes that use it share one collection.
    /// Forms left open by a test are closed on dispose.
    /// </summary>
    public abstract class ConfiguredDatabase : IDisposable
    {
        protected readonly string ConnectionString = ConfigurationManager.AppSettings["DatabaseString"];

        protected ConfiguredDatabase()
        {
            SQLiteConnection.ClearAllPools();
            File.Delete(new SQLiteConnectionStringBuilder(ConnectionString).DataSource);
            Program.SetUpDatabase(ConnectionString);
        }

        public void Dispose()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
        }
    }

    /// <summary>
    /// Drives a form as a user would. While an action runs, a WinForms timer ticks in the modal
    /// loops it opens: each message box is answered (Answer for Yes/No, else its only button) and
    /// its caption recorded, and each other modal window is handed to OnDialog.
    /// </summary>
    public sealed class FormDriver
    {
        public List<string> Captions { get; } = new List<string>();
        public DialogResult Answer { get; set; } = DialogResult.Yes;
        public Action<Form> OnDialog { get; set; } = form => form.Close();

        public void Run(Action action)
        {
            var handled = new HashSet<Form>();
            Exception error = null;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Each window is answered from its own message loop, not inside the tick, so a
                    // message box that the answer opens gets its tick in turn.
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && handled.Add(f)).ToList())
                    {
                        form.BeginInvoke((Action)(() =>
                        {
                            try
                            {
                                var buttons = form.Controls.OfType<Button>().ToList();
                                if (form.GetType().Name != "MessageBoxForm")
                                    OnDialog(form);
                                else
                                {
                                    Captions.Add(form.Text);
                                    (buttons.FirstOrDefault(b => b.Text == Answer.ToString()) ?? buttons.Single()).PerformClick();
                                }
                            }
                            catch (Exception ex)
                            {
                                // A window the test could not answer is closed, so no test waits on it.
                                error = error ?? ex;
                                form.Close();
                            }
                        }));
                    }
                };
                timer.Start();
                action();
            }
            if (error != null)
                throw error;
        }

        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        public static void Press(Form form, Keys key) =>
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new KeyEventArgs(key) });

        /// <summary>
        /// Picks an item in a grid's combo cell as a user does: the cell's editor is opened and
        /// the item chosen in its list.
        /// </summary>
        public static void Pick(DataGridView grid, int row, string column, string item)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.BeginEdit(true);
            var combo = (ComboBox)grid.EditingControl;
            combo.SelectedIndex = combo.FindStringExact(item);
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(combo, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Types a value into a grid's text cell and leaves the edit.
        /// </summary>
        public static void Type(DataGridView grid, int row, string column, string text)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }
    }
}
