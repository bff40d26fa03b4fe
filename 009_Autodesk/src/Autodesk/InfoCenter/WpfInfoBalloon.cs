/*
 * Shows a pop-up balloon that hosts WPF content inside a Windows Forms surface through an
 * ElementHost, with a bold title, a bubble picture, an expand/collapse picture button and a "do
 * not show" link. Each constructor stores its strings and either XAML text or a ready-made
 * element. InitializeComponent then builds the child controls from resources, and Initialize
 * parses or attaches the content and starts the balloon collapsed. Expanding and collapsing toggle
 * the last child of a StackPanel found in the content, then resize the window. OnSizeChanged
 * places the controls within the current size, and MeasureSize works out the size the base class
 * should use.
 */
using System;
using System.IO;
using System.Drawing;
using System.Xml;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.ComponentModel;
using System.Diagnostics;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using SystemFonts = System.Drawing.SystemFonts;
using FontStyle = System.Drawing.FontStyle;

namespace Autodesk.InfoCenter
{
    public class WpfInfoBalloon : InfoBalloonBase
    {
        #region Members
        /// <summary>
        /// Stays empty when a prebuilt UIElement is supplied. Initialize parses it only when it is
        /// non-empty; otherwise it hosts mXamlUIElement directly.
        /// </summary>
        string mXamlFragment = string.Empty;
        string mMessageId;
        string mAppName;
        string mTitleStr;
        /// <summary>
        /// Pixel spacings read through the MarginTop, MarginInner and MarginBottom properties by
        /// both OnSizeChanged and MeasureSize, so a change here affects placement and measured size
        /// together.
        /// </summary>
        int mMarginTop = 6;
        int mMarginInner = 1;
        int mMarginBottom = 14;
        int mCloseIconSize = 8;

        /// <summary>
        /// The button's current image doubles as the expanded/collapsed state, because
        /// OnClickExpandImage compares mExpandButton.Image with these instances by reference.
        /// </summary>
        System.Drawing.Image mExpandImage;
        System.Drawing.Image mCollapseImage;
        private ElementHost mElementHost;
        private System.Windows.Forms.PictureBox mBubbleImage;
        private System.Windows.Forms.PictureBox mExpandButton;
        private System.Windows.Forms.Label mDonotShowLabel;
        private System.Windows.Forms.Label mTitle;

        private UIElement mXamlUIElement;
        #endregion

        #region Constructors
        public WpfInfoBalloon(
            string messageId, 
            string appName, 
            string title, 
            string xamlFragment, 
            int displayDuration, 
            float opacity, 
            bool enableFading)
            : base(displayDuration, opacity, enableFading)
        {
            mMessageId = messageId;
            mAppName = appName;
            mTitleStr = title;
            mXamlFragment = xamlFragment;

            // Order matters: Initialize sets fonts, text and images on controls that
            // InitializeComponent creates, so reversing these calls would dereference null fields.
            InitializeComponent();
            Initialize();
        }

        public WpfInfoBalloon(
            string messageId,
            string appName,
            string title,
            UIElement balloonContent,
            int displayDuration,
            float opacity,
            bool enableFading)
            : base(displayDuration, opacity, enableFading)
        {
            mMessageId = messageId;
            mAppName = appName;
            mTitleStr = title;
            mXamlUIElement = balloonContent;
            mXamlFragment = string.Empty;

            InitializeComponent();
            Initialize();
        }
        #endregion

        /// <summary>
        /// Creates the child controls and applies their positions, sizes and texts from the class's
        /// resources. mElementHost is configured here but added to Controls only in Initialize,
        /// after its Child is set.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WpfInfoBalloon));
            this.mElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.mBubbleImage = new System.Windows.Forms.PictureBox();
            this.mExpandButton = new System.Windows.Forms.PictureBox();
            this.mDonotShowLabel = new System.Windows.Forms.Label();
            this.mTitle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mBubbleImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExpandButton)).BeginInit();
            this.SuspendLayout();
            this.mExpandImage = (System.Drawing.Image)resources.GetObject("ExpandImage");
            this.mCollapseImage = (System.Drawing.Image)resources.GetObject("CollapseImage");
            // 
            // mElementHost
            // 
            this.mElementHost.BackColorTransparent = true;
            resources.ApplyResources(this.mElementHost, "mElementHost");
            this.mElementHost.Name = "mElementHost";
            this.mElementHost.TabStop = false;
            // 
            // mBubbleImage
            // 
            resources.ApplyResources(this.mBubbleImage, "mBubbleImage");
            this.mBubbleImage.Image = ((System.Drawing.Image)(resources.GetObject("BubbleImage")));
            this.mBubbleImage.Name = "mBubbleImage";
            this.mBubbleImage.TabStop = false;
            // 
            // mExpandButton
            // 
            resources.ApplyResources(this.mExpandButton, "mExpandButton");
            this.mExpandButton.Name = "mExpandButton";
            this.mExpandButton.TabStop = false;
            this.mExpandButton.Click += new System.EventHandler(this.OnClickExpandImage);
            // 
            // mDonotShowLabel
            // 
            resources.ApplyResources(this.mDonotShowLabel, "mDonotShowLabel");
            this.mDonotShowLabel.BackColor = System.Drawing.Color.Transparent;
            this.mDonotShowLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mDonotShowLabel.ForeColor = System.Drawing.Color.Blue;
            this.mDonotShowLabel.Name = "mDonotShowLabel";
            this.mDonotShowLabel.Click += new System.EventHandler(this.OnClickDonotShowMsg);
            // 
            // mTitle
            // 
            resources.ApplyResources(this.mTitle, "mTitle");
            this.mTitle.BackColor = System.Drawing.Color.Transparent;
            this.mTitle.ForeColor = System.Drawing.Color.Black;
            this.mTitle.Name = "mTitle";
            // 
            // WpfInfoBalloon
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mTitle);
            this.Controls.Add(this.mDonotShowLabel);
            this.Controls.Add(this.mExpandButton);
            this.Controls.Add(this.mBubbleImage);
            this.Name = "WpfInfoBalloon";
            ((System.ComponentModel.ISupportInitialize)(this.mBubbleImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExpandButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Initialize()
        {
            mTitle.Font = new Font(
                SystemFonts.IconTitleFont.Name,
                SystemFonts.IconTitleFont.Size,
                FontStyle.Bold);

            mDonotShowLabel.Font = new Font(
                SystemFonts.MenuFont.Name,
                SystemFonts.MenuFont.Size,
                FontStyle.Underline);


            mTitle.Text = mTitleStr;
            // Starting with the expand image marks the balloon as collapsed, which matches the
            // CollapseWindow call at the end of this method.
            mExpandButton.Image = this.mExpandImage;

            if (mXamlFragment != string.Empty)
            {
                try
                {
                    // Create specified UIElement and initialize it
                    XmlTextReader xmlReader = new XmlTextReader(new StringReader(mXamlFragment));
                    // With DTD processing prohibited, XAML text that contains a DTD makes the
                    // reader throw, and the catch below logs it.
                    xmlReader.DtdProcessing = DtdProcessing.Prohibit;
                    // If the root element is not a UIElement, the cast throws and mXamlUIElement
                    // keeps its previous value, so the host gets no child.
                    mXamlUIElement = (UIElement)(System.Windows.Markup.XamlReader.Load(xmlReader));
                    if (mXamlUIElement is Autodesk.Windows.ContentSource)
                    {
                        Autodesk.Windows.ContentSource cs =
                            mXamlUIElement as Autodesk.Windows.ContentSource;
                        if (cs.Content == null)
                        {
                            // A ContentSource with no content yet is loaded here, so its content
                            // exists before ExpandWindow or CollapseWindow look for a StackPanel
                            // in it.
                            cs.LoadContent();
                        }
                    }

                    mElementHost.Child = mXamlUIElement;
                }
                catch (Exception e)
                {
                    // Failures are logged and swallowed, so the balloon still shows its title and
                    // link. If LoadContent was the step that threw, mXamlUIElement is set but not
                    // hosted.
                    InfoLog.AppendMessage(e.ToString());
                    Trace.WriteLine(e.ToString());
                }
            }
            else if (mXamlUIElement != null)
            {
                mElementHost.Child = mXamlUIElement;
            }

            this.Controls.Add(mElementHost);

            // Hides the detail part up front, or hides the expand button when the content has
            // nothing to toggle.
            CollapseWindow();
        }

        /// <summary>
        /// Reveals the last child of the content's StackPanel, found either as the element itself
        /// or as a ContentSource's Content. With three children, Children[2] becomes visible and
        /// the first two are left as they were.
        /// </summary>
        private void ExpandWindow()
        {
            if (mXamlUIElement == null)
            {
                return;
            }

            StackPanel sp = null;
            if (mXamlUIElement is Autodesk.Windows.ContentSource)
            {
                Autodesk.Windows.ContentSource cs =
                    mXamlUIElement as Autodesk.Windows.ContentSource;
                if (cs.Content == null)
                {
                    cs.LoadContent();
                }

                if (cs.Content is StackPanel)
                {
                    sp = (StackPanel)cs.Content;
                }
            }
            else if (mXamlUIElement is StackPanel)
            {
                sp = (StackPanel)mXamlUIElement;
            }

            // At least two children are required so that collapsing never leaves the panel empty;
            // a single-child panel is left untouched.
            if ((sp != null) && (sp.Children.Count > 1))
            {
                UIElement uie = sp.Children[sp.Children.Count - 1];
                if (uie != null)
                {
                    uie.Visibility = Visibility.Visible;
                }

                // The layout pass runs before AutoResizeWindow so that the new visibility is
                // reflected in the sizes it reads.
                sp.UpdateLayout();
                AutoResizeWindow();
            }
        }

        private void CollapseWindow()
        {
            if (mXamlUIElement == null)
            {
                return;
            }

            StackPanel sp = null;
            if (mXamlUIElement is Autodesk.Windows.ContentSource)
            {
                Autodesk.Windows.ContentSource cs =
                    mXamlUIElement as Autodesk.Windows.ContentSource;

                // Unlike ExpandWindow, this does not call LoadContent, so an unloaded
                // ContentSource yields no panel and falls through to the else branch.
                if (cs.Content is StackPanel)
                {
                    sp = (StackPanel)cs.Content;
                }
            }
            else if (mXamlUIElement is StackPanel)
            {
                sp = (StackPanel)mXamlUIElement;
            }

            if ((sp != null) && (sp.Children.Count > 1))
            {
                UIElement uie = sp.Children[sp.Children.Count - 1];
                if (uie != null)
                {
                    uie.Visibility = Visibility.Collapsed;
                }

                sp.UpdateLayout();
                AutoResizeWindow();
            }
            else
            {
                // Nothing can be toggled, so the expand button is hidden.
                this.mExpandButton.Visible = false;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Width left for the title, content and link. With Width 300, MarginInner 1, a
            // 32-pixel bubble and a 16-pixel button, it is 300 - 2 - 32 - 16 = 250.
            int nMessageWidth = this.Width - 2 * MarginInner - mBubbleImage.Width - mExpandButton.Width;

            // | --           | 
            //    ElementHost
            // |-|      |---|
            //    m_bubbleImage
            //      |----------|
            //     m_title
            mBubbleImage.Location = new Point(MarginInner, TabRect.Height + MarginTop);
            mTitle.Location = new Point(mBubbleImage.Right + MarginInner, mBubbleImage.Top);
            mElementHost.Location = new Point(mTitle.Left, mTitle.Bottom + MarginInner);

            // The host gets whatever height remains after the tab, the top and bottom margins, the
            // title, the link and two inner margins.
            mElementHost.Size = new Size(nMessageWidth, this.Height - TabRect.Height - MarginTop - MarginBottom - mTitle.Height - mDonotShowLabel.Height - 2 * MarginInner);
            // Capping the maximum width keeps the hosted content from growing wider than the
            // message column.
            mElementHost.MaximumSize = new Size(nMessageWidth, mElementHost.MaximumSize.Height);

            // |---| |-|
            //
            // |----------|
            //     m_donotShowLabel
            mDonotShowLabel.Location = new Point(mElementHost.Left, this.Height - MarginBottom - mDonotShowLabel.Height);

            // |---| |-|
                            //   m_expandButton
            mExpandButton.Location = new Point(this.Width - MarginInner - mExpandButton.Width, this.Height - MarginBottom - mExpandButton.Height);
        }

        // "Do not show this message again" clicked
        private void OnClickDonotShowMsg(object sender, EventArgs e)
        {
            // A settings entry is added only once per message id, so repeated clicks for the same
            // message add no duplicates.
            if (!Autodesk.Windows.TaskDialog.HideableDialogSettingsDictionary.ContainsKey(mMessageId))
            {
                Autodesk.Windows.HideableDialogSettings hideableDialogSettings = new Autodesk.Windows.HideableDialogSettings();
                hideableDialogSettings.Id = mMessageId;
                hideableDialogSettings.Title = mTitleStr;
                hideableDialogSettings.Category = LocalResources.GetString("STR_INFOCENTER_DIDYOUKNOW");
                hideableDialogSettings.Application = mAppName; // or the solution name
                Autodesk.Windows.TaskDialog.HideableDialogSettingsDictionary.Add(hideableDialogSettings);
            }

            // Records result 1 under the message id, whether or not the entry was just added, and
            // then closes the balloon at once.
            Autodesk.Windows.TaskDialog.HideableDialogSettingsDictionary.SetResult(mMessageId, 1);
            CloseNow();
        }

        // Expand UIElement
        private void OnClickExpandImage(object sender, EventArgs e)
        {
            // A reference comparison with the stored image decides the toggle direction, so each
            // image swap has to stay paired with its Expand or Collapse call.
            if (mExpandButton.Image == this.mExpandImage)
            {
                mExpandButton.Image = this.mCollapseImage;
                ExpandWindow();
            }
            else
            {
                mExpandButton.Image = this.mExpandImage;
                CollapseWindow();
            }
        }

        protected override Size MeasureSize()
        {
            //   ---[Title 	     ]    -----
            //    [Content      ] 
            //    Do not show this messag...
            int nTotalWidth = MaxWidth - 2 * MarginInner - mBubbleImage.Width - mExpandButton.Width;
            // The message column is as wide as the widest of title, link and host, capped at
            // nTotalWidth. For example, widths 120, 180 and 260 with a 240 cap give 240.
            int nMessageWidth = Math.Max(mTitle.Width, mDonotShowLabel.Width);
            nMessageWidth = Math.Max(nMessageWidth, mElementHost.Width);

            if (nMessageWidth > nTotalWidth)
            {
                nMessageWidth = nTotalWidth;
            }

            // Bounding the labels' maximum width makes them fit the chosen column.
            mTitle.MaximumSize = new Size(nMessageWidth, mTitle.MaximumSize.Height);
            mDonotShowLabel.MaximumSize = new Size(nMessageWidth, mDonotShowLabel.MaximumSize.Height);

            if (mXamlUIElement != null)
            {
                // Measuring the WPF element at the column width fills DesiredSize, whose height is
                // then added to the fixed parts.
                mXamlUIElement.Measure(new System.Windows.Size(nMessageWidth, 10000));
                int nWidth = nMessageWidth + MarginInner * 2 + mBubbleImage.Width + mExpandButton.Width;
                int nHeight = TabRect.Height + MarginTop + MarginBottom + mTitle.Height + mDonotShowLabel.Height + (int)mXamlUIElement.DesiredSize.Height + 2 * MarginInner;
                return new Size(nWidth, nHeight);
            }

            // Without content, the height covers only the tab, the margins, the title and the
            // link.
            int nW = nMessageWidth + MarginInner * 2 + mBubbleImage.Width + mExpandButton.Width;
            int nH = TabRect.Height + MarginTop + MarginBottom + mTitle.Height + mDonotShowLabel.Height + 2 * MarginInner;
            return new Size(nW, nH);
        }

        #region Properties
        /// <summary>
        /// Read-only views of the margin fields, used by the layout code above.
        /// </summary>
        protected int MarginTop
        {
            get
            {
                return mMarginTop;
            }
        }

        protected int MarginInner
        {
            get
            {
                return mMarginInner;
            }
        }

        protected int MarginBottom
        {
            get
            {
                return mMarginBottom;
            }
        }

        protected int CloseIconSize
        {
            get
            {
                return mCloseIconSize;
            }
        }

        #endregion
    }
}
