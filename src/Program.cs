/*
 * Shows a modal dialog asking how track pan positions should be treated when the folder structure
 * and colors are undone, then reports the choice both as a word on standard output and as the
 * process exit code: YES and 1, NO and 2, CANCEL and 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace GarlaVio
{
    internal static class Program
    {
        [DllImport("user32.dll", EntryPoint = "SetProcessDPIAware")]
        static extern bool SetProcessDPIAware();

        [STAThread]
        static int Main()
        {
            // Marks the process DPI-aware so Windows doesn't bitmap-scale the dialog; any failure,
            // such as a missing entry point, is ignored and default scaling stays.
            try { SetProcessDPIAware(); } catch { }

            Application.EnableVisualStyles();
            // This must run before any control is created, or WinForms throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);

            using (var form = new Form())
            {
                form.Text = "Desfazer organização";
                form.Font = SystemFonts.MessageBoxFont ?? new Font("Segoe UI", 9.0f);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.BackColor = SystemColors.Window;
                form.ForeColor = SystemColors.WindowText;
                // Client height 150 leaves the label at y 20 to 80 clear of the 48 px bottom
                // panel, which starts at y 102.
                form.ClientSize = new Size(490, 150);

                var lbl = new Label();
                lbl.Text = "Esta ação desfaz a estrutura de pastas e remove as cores aplicadas pelo script na sessão.\n\nComo deseja tratar o posicionamento estéreo (pan) das faixas?";
                lbl.Location = new Point(24, 20);
                lbl.Size = new Size(442, 60);
                lbl.BackColor = Color.Transparent;
                form.Controls.Add(lbl);

                var panel = new Panel();
                panel.Dock = DockStyle.Bottom;
                panel.Height = 48;
                panel.BackColor = SystemColors.Control;
                form.Controls.Add(panel);

                var btnCancel = new Button();
                btnCancel.Text = "Cancelar";
                btnCancel.Size = new Size(88, 28);
                // Cancel's right edge is 378 + 88 = 466, leaving a 24 px margin that matches the
                // label's left inset.
                btnCancel.Location = new Point(378, 10);
                btnCancel.DialogResult = DialogResult.Cancel;
                panel.Controls.Add(btnCancel);
                form.CancelButton = btnCancel;

                var btnNo = new Button();
                btnNo.Text = "Não manter pans";
                btnNo.Size = new Size(130, 28);
                // Buttons are laid right to left with 8 px gaps, so No starts at 378 - 8 - 130 =
                // 240, and Yes at 240 - 8 - 105 = 127.
                btnNo.Location = new Point(btnCancel.Left - 8 - btnNo.Width, 10);
                btnNo.DialogResult = DialogResult.No;
                panel.Controls.Add(btnNo);

                var btnYes = new Button();
                btnYes.Text = "Manter pans";
                btnYes.Size = new Size(105, 28);
                btnYes.Location = new Point(btnNo.Left - 8 - btnYes.Width, 10);
                btnYes.DialogResult = DialogResult.Yes;
                panel.Controls.Add(btnYes);
                form.AcceptButton = btnYes;
                // It opens focused too, since a focused button takes Enter before AcceptButton.
                form.ActiveControl = btnYes;

                // Blocks until a button sets DialogResult; closing by the title bar or Esc yields
                // Cancel, which falls to the last branch.
                DialogResult result = form.ShowDialog();

                if (result == DialogResult.Yes)
                {
                    Console.WriteLine("YES");
                    return 1;
                }
                else if (result == DialogResult.No)
                {
                    Console.WriteLine("NO");
                    return 2;
                }
                else
                {
                    Console.WriteLine("CANCEL");
                    return 0;
                }
            }
        }
    }
}
