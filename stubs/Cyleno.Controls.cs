// Stand-in for the setup host's wizard control library (Cyleno.Controls), which comes with the
// host and is not available here: only the members the pages and the start use.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cyleno.Controls
{
    public enum WizardPageStyle
    {
        Standard,
        Welcome,
        Finish
    }

    /// <summary>
    /// Holds the wizard pages and the images they draw: the top image in a Standard page's header,
    /// the side image down the left of a Welcome or Finish page.
    /// </summary>
    public class Wizard : Control
    {
        private List<WizardPage> m_lstWizardPages = new List<WizardPage>();

        public List<WizardPage> WizardPages
        {
            get { return m_lstWizardPages; }
        }

        public Size SizeWizard { get; set; }

        public Image TopImage { get; set; }

        public Image SideImage { get; set; }
    }

    public class WizardPage : Panel
    {
        private const int HeaderHeight = 64;
        private const int SideWidth = 164;

        private string m_strTitle = string.Empty;
        private string m_strDescription = string.Empty;
        private WizardPageStyle m_style = WizardPageStyle.Standard;

        public WizardPage()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public string Title
        {
            get { return m_strTitle; }
            set { m_strTitle = value; Invalidate(); }
        }

        public string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; Invalidate(); }
        }

        public WizardPageStyle Style
        {
            get { return m_style; }
            set { m_style = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Wizard wizard = Parent as Wizard;
            Graphics graphics = e.Graphics;
            if (m_style == WizardPageStyle.Standard)
            {
                graphics.FillRectangle(Brushes.White, 0, 0, Width, HeaderHeight);
                if (wizard != null && wizard.TopImage != null)
                {
                    graphics.DrawImage(wizard.TopImage, Width - HeaderHeight, 0, HeaderHeight, HeaderHeight);
                }
                using (Font fontTitle = new Font(Font, FontStyle.Bold))
                {
                    graphics.DrawString(m_strTitle, fontTitle, Brushes.Black, 12, 10);
                }
                graphics.DrawString(m_strDescription, Font, Brushes.Black,
                                    new RectangleF(24, 28, Width - HeaderHeight - 30, HeaderHeight - 28));
                graphics.DrawLine(SystemPens.ControlDark, 0, HeaderHeight - 1, Width, HeaderHeight - 1);
            }
            else
            {
                graphics.Clear(Color.White);
                if (wizard != null && wizard.SideImage != null)
                {
                    graphics.DrawImage(wizard.SideImage, 0, 0, SideWidth, Height);
                }
                if (m_style == WizardPageStyle.Welcome)
                {
                    using (Font fontTitle = new Font(Font.FontFamily, 16F, FontStyle.Bold))
                    {
                        graphics.DrawString(m_strTitle, fontTitle, Brushes.Black,
                                            new RectangleF(SideWidth + 10, 10, Width - SideWidth - 20, 100));
                    }
                }
            }
        }
    }
}
