using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TelveDex.Tests
{
    /// <summary>
    /// Answers the modal dialogs the program shows while a test runs: each one is recorded as
    /// "caption: text" in Seen and closed with what answer returns for it (OK when no answer is
    /// given). Disposing stops it.
    /// </summary>
    class DialogAnswerer : IDisposable
    {
        public List<string> Seen = new List<string>();

        private Func<Form, DialogResult> answer;
        private List<Form> answered = new List<Form>();
        private Timer timer = new Timer();

        public DialogAnswerer(Func<Form, DialogResult> answer = null)
        {
            this.answer = answer ?? (form => DialogResult.OK);
            timer.Interval = 50;
            timer.Tick += delegate { answerOpenDialogs(); };
            timer.Start();
        }

        private void answerOpenDialogs()
        {
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
                forms.Add(form);

            foreach (Form form in forms)
            {
                if (!form.Modal || answered.Contains(form))
                    continue;

                answered.Add(form);
                FieldInfo messageField = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Seen.Add(form.Text + ": " + (messageField != null ? (string)messageField.GetValue(form) : form.GetType().Name));
                form.DialogResult = answer(form);
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    static class TestSupport
    {
        /// <summary>
        /// An answer for the dialogs of type T; every other dialog is answered OK.
        /// </summary>
        public static Func<Form, DialogResult> on<T>(Func<T, DialogResult> answer) where T : Form
        {
            return form => form is T ? answer((T)form) : DialogResult.OK;
        }

        /// <summary>
        /// Starts the main form as Program.Main does, without the first-run Options prompt.
        /// </summary>
        public static MainForm startMainForm(DialogAnswerer answerer)
        {
            RegistrySettings.ShowOptionsAtStartup = false;
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T control<T>(MainForm form, string name) where T : Control
        {
            if (form.interfaceControls.ContainsKey(name))
                return (T)form.interfaceControls[name];
            return (T)form.MainPanel.Controls.Find(name, true)[0];
        }

        public static object field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static object call(object target, string method, params object[] args)
        {
            foreach (MethodInfo info in target.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))
            {
                if (info.Name == method && info.GetParameters().Length == args.Length)
                {
                    try
                    {
                        return info.Invoke(target, args);
                    }
                    catch (TargetInvocationException exc)
                    {
                        throw exc.InnerException;
                    }
                }
            }
            throw new MissingMethodException(method);
        }

        /// <summary>
        /// Raises a protected mouse handler (OnMouseDown, OnMouseMove, OnMouseUp) as a click or
        /// drag of the left button would.
        /// </summary>
        public static void mouse(Control control, string handler, int x, int y)
        {
            call(control, handler, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        public static void focus(Control control)
        {
            control.Focus();
            Application.DoEvents();
        }

        public static Bitmap blankPicture(Color color)
        {
            Bitmap bitmap = new Bitmap(600, 400);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(color);
            return bitmap;
        }
    }
}
