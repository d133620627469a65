// Stand-in for NotificationWindow.PopupNotifier from the outside "NotificationWindow" popup library,
// which is not served here. Only the members NORRARIO calls: a small top-most borderless window at the
// bottom right of the primary screen's working area with a title, the content (long text scrolls) and,
// when asked, a close button. It hides by itself after a few seconds; Popup again refreshes the same
// window. Pure managed Windows Forms.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NotificationWindow
{
    public class PopupNotifier
    {
        public Font TitleFont { get; set; }
        public string TitleText { get; set; }
        public string ContentText { get; set; }
        public bool ShowCloseButton { get; set; }

        private Form window;
        private Label title;
        private TextBox content;
        private Button close;
        private Timer timer;

        public PopupNotifier()
        {
        }

        public void Popup()
        {
            if (window == null || window.IsDisposed)
            {
                window = new Form();
                window.FormBorderStyle = FormBorderStyle.None;
                window.TopMost = true;
                window.ShowInTaskbar = false;
                window.StartPosition = FormStartPosition.Manual;
                window.Size = new Size(320, 130);
                window.BackColor = SystemColors.Info;
                title = new Label();
                title.Dock = DockStyle.Top;
                title.Height = 22;
                content = new TextBox();
                content.Multiline = true;
                content.ReadOnly = true;
                content.ScrollBars = ScrollBars.Vertical;
                content.BorderStyle = BorderStyle.None;
                content.BackColor = window.BackColor;
                content.Dock = DockStyle.Fill;
                close = new Button();
                close.Text = "x";
                close.FlatStyle = FlatStyle.Flat;
                close.Width = 22;
                close.Dock = DockStyle.Right;
                close.Click += delegate { window.Hide(); };
                title.Controls.Add(close);
                window.Controls.Add(content);
                window.Controls.Add(title);
                timer = new Timer();
                timer.Interval = 5000;
                timer.Tick += delegate { timer.Stop(); window.Hide(); };
            }
            if (TitleFont != null) title.Font = TitleFont;
            title.Text = TitleText;
            content.Text = ContentText;
            content.SelectionStart = 0;
            content.ScrollToCaret();
            close.Visible = ShowCloseButton;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            window.Location = new Point(area.Right - window.Width, area.Bottom - window.Height);
            window.Show();
            timer.Stop();
            timer.Start();
        }
    }
}
