/*
 * Holds the content and appearance settings for a popup notification as a component that can be
 * placed in the designer, and shows the notification on demand. ShowNotification reads the current
 * property values at call time and passes them, together with Icon, to a new NotificationHost,
 * which it then shows. The component keeps no reference to that host. A static helper fills a new
 * instance with a fixed preset and shows it in one call.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.GDISkin.Properties; 

namespace SellaVia.GDISkin.Controls.NotificationControl
{
    public class Notification : Component
    {

        [Description("The color of the left side of the notification."),
     Category("Appearance"),
     DefaultValue(typeof(bool), null),
     Browsable(true)]
        public bool PlayTone
        {
            get; set;

        } = true;
        [Description("The color of the left side of the notification."),
     Category("Appearance"),
     DefaultValue(typeof(ColorDialog), null),
     Browsable(true)]
        public Color BackColor1
        {
            get; set;
        } = Color.FromArgb(150, 150, 150);
        [Description("The color of the right side of the notification."),
     Category("Appearance"),
     DefaultValue(typeof(ColorDialog), null),
     Browsable(true)]
        public Color BackColor2
        {
            get; set;
        } = Color.FromArgb(204, 204, 204);
        [Description("Duration of the notification."),
     Category("Appearance"),
     DefaultValue(typeof(NumericUpDown), null),
     Browsable(true)]
        public int Duration
        {
            get; set;
        } = 3000;
        [Description("The icon of the notification."),
     Category("Appearance"),
     DefaultValue(typeof(PictureBox), null),
     Browsable(true)]
        public Image Icon
        {
            get; set;
        } = Resources.Bell;
        [Description("The color of the text."),
     Category("Appearance"),
     DefaultValue(typeof(ColorDialog), null),
     Browsable(true)]
        public Color TextForeColor
        {
            get; set;
        } = Color.Black;

        [Description("The color of the title."),
     Category("Appearance"),
     DefaultValue(typeof(ColorDialog), null),
     Browsable(true)]
        public Color TitleForeColor
        {
            get; set;
        } = Color.Black;

        public Notification()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Adding the instance to the container lets that container dispose it along with its
        /// owner. The container is used directly, so passing null throws before InitializeComponent
        /// runs.
        /// </summary>
        public Notification(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        [Description("The text of the notification"),
        Category("Appearance"),
        DefaultValue(typeof(TextBox), null),
        Browsable(true)]
        public string Text
        {
            get; set;
        }
        [Description("The title of the notification"),
        Category("Appearance"),
        DefaultValue(typeof(TextBox), null),
        Browsable(true)]
        public string Title
        {
            get; set;
        }
        public void ShowNotification()
        {
            // The property values are read at this moment, so changes made after a call affect
            // only later notifications.
            ShowNotification(Duration, PlayTone, Title, Text, BackColor1, BackColor2, TitleForeColor, TextForeColor);
        }

        /// <summary>
        /// Icon comes from the instance property rather than a parameter, so it reflects whatever
        /// Icon holds when the call is made.
        /// </summary>
        private   void ShowNotification(int Duration, bool Play, string Title, string Text, Color Color1, Color Color2, Color TitleColor, Color TextColor)
        {
            // Each call builds a separate host, and nothing here closes or reuses a host from an
            // earlier call.
            NotificationHost host = new NotificationHost( Duration, Play, Title, Text, Icon, Color1, Color2, TitleColor, TextColor);
            host.Show();
        }
        /// <summary>
        /// The instance is created with the parameterless constructor, so it belongs to no
        /// container. The title and text are passed on exactly as given, including null.
        /// </summary>
        static public void ShowCszsNotification(string title,string text) {
            Notification obj = new Notification();
            obj.Title = title;
            obj.Text = text;
            obj.Duration = 7000;
            obj.Icon = Resources.cszslog;
            obj.BackColor1 = Color.FromArgb(50, 156, 255);
            obj.BackColor2 = Color.White;
            obj.TitleForeColor = Color.White;
            obj.TextForeColor = Color.FromArgb(102, 102, 102);
            obj.ShowNotification();
        }



        IContainer components = null;

        /// <summary>
        /// Only the internal container is released when disposing is true. base.Dispose still runs
        /// in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both constructors call this to create the container that Dispose later releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
