/*
 * A login-screen panel that shows a title, a message, an action button, a key entry box, a line of
 * text below it and an optional picture beside them. It exposes each piece through
 * designer-visible properties and events that forward straight to the inner DevExpress controls
 * and layout items. Each visibility flag maps true/false onto the layout item's Always/Never state
 * and reads it back the same way. Edits in the key box flow through keyMemoEdit_EditValueChanged
 * into IsKeyProvided, which raises IsKeyProvidedChanged. Hyperlinks in the two labels and the
 * button's MainActionLink go to Links.OpenLink only while OpenLinks is true.
 */
using ValbeRio.Tools;
using ValbeRio.Tools.UI;
using DevExpress.Utils;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraDataLayout;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace ValbeRio.UserControls.LoginForm.OtherControls
{
    public partial class KeyUserControl : UserControl
    {
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool IsTitleVisible
        {
            get
            {
                // Only Always counts as visible, so any other layout visibility state reads back
                // as false.
                return titleLayoutControlItem.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }

            set
            {
                titleLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
                titleLayoutControlItem.Visibility = value ? LayoutVisibility.Always : LayoutVisibility.Never;
            }
        }


        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int TitleHeight
        {
            get
            {
                return titleLayoutControlItem.Height;
            }

            set
            {
                titleLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
                // The check subtracts the item's 10-pixel bottom padding. A value of 72 gives the
                // label a height of 72, and a value of 10 or less gives it a height of 1.
                titleLabelControl.Height = (value - 10) >= 1 ? value : 1;
                // Setting MinSize and MaxSize to the same height pins the item's height to the
                // value. A width of 0 leaves the width free, as the designer's MaxSize of (0, 72)
                // does.
                titleLayoutControlItem.MaxSize = titleLayoutControlItem.MinSize = new Size(0, value);
                // Keeps the current width and applies the new height at once, without waiting for
                // the layout to re-read the constraints.
                titleLayoutControlItem.Size = new Size(titleLayoutControlItem.Size.Width, value);

            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string Title
        {
            get
            {
                return titleLabelControl.Text;
            }

            set
            {
                titleLabelControl.Text = value;
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool IsMessageVisible
        {
            get
            {
                return messageLayoutControlItem.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }

            set
            {
                messageLayoutControlItem.Visibility = value ? LayoutVisibility.Always : LayoutVisibility.Never;
            }
        }


        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Message
        {
            get
            {
                return messageLabelControl.Text;
            }

            set
            {
                messageLabelControl.Text = value;
            }
        }


        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool IsKeyTitleVisible
        {
            get
            {
                return keyTitleLayoutControlItem.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }

            set
            {
                keyTitleLayoutControlItem.Visibility = value ? LayoutVisibility.Always : LayoutVisibility.Never;
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string KeyTitle
        {
            get
            {
                return keyTitleLabelControl.Text;
            }

            set
            {
                keyTitleLabelControl.Text = value;
            }
        }


        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool IsBelowKeyTextVisible
        {
            get
            {
                return belowKeyLayoutControlItem.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }

            set
            {
                belowKeyLayoutControlItem.Visibility = value ? LayoutVisibility.Always : LayoutVisibility.Never;
            }
        }
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string BelowKeyText
        {
            get
            {
                return belowKeyLabelControl.Text;
            }

            set
            {
                belowKeyLabelControl.Text = value;
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event HyperlinkClickEventHandler MessageHyperlinkClick
        {
            // Handlers are attached to the label itself. The internal
            // messageLabelControl_HyperlinkClick stays attached, so a subscriber runs alongside
            // the built-in link opening unless OpenLinks is false.
            add
            {
                messageLabelControl.HyperlinkClick += value;

            }
            remove
            {
                messageLabelControl.HyperlinkClick -= value;
            }
        }



        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool IsMainActionButtonVisible
        {
            get
            {
                return mainActionLayoutControlItem.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }

            set
            {
                // The button and the empty space to its right are shown or hidden together, so the
                // whole row collapses. The getter reads only the button's item.
                mainActionLayoutControlItem.Visibility = mainActionEmptySpaceItem.Visibility = value ? LayoutVisibility.Always : LayoutVisibility.Never;
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string MainActionButtonText
        {
            get
            {
                return mainActionSimpleButton.Text;
            }

            set
            {
                mainActionSimpleButton.Text = value;
            }
        }

        /// <summary>
        /// Read by mainActionSimpleButton_Click. A null or empty value means clicking the button
        /// opens nothing.
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string MainActionLink { get; set; }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event EventHandler MainActionButtonClick
        {
            add
            {
                // External handlers join mainActionSimpleButton_Click on the same Click event, so
                // both run on each click.
                mainActionSimpleButton.Click += value;
            }
            remove
            {
                mainActionSimpleButton.Click -= value;
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event EventHandler KeyValueChanged
        {
            add
            {
                // Subscribers share the editor's EditValueChanged event with
                // keyMemoEdit_EditValueChanged, the handler that keeps IsKeyProvided current.
                keyMemoEdit.EditValueChanged += value;
            }
            remove
            {
                keyMemoEdit.EditValueChanged -= value;
            }
        }

        /// <summary>
        /// Backing field for IsKeyProvided. It starts false to match the empty key box.
        /// </summary>
        private bool isKeyProvided = false;
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event EventHandler<bool> IsKeyProvidedChanged;
        public bool IsKeyProvided
        {
            get
            {
                return isKeyProvided;
            }

            set
            {
                // The event fires on every assignment, even when the value is unchanged. Because
                // each edit of the key box assigns this property, subscribers get one call per
                // edit.
                isKeyProvided = value;
                IsKeyProvidedChanged?.Invoke(this, value);
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string KeyValue
        {
            get
            {
                return keyMemoEdit.Text;
            }

            set
            {
                // Writes only when the text differs, so assigning the current value leaves the
                // editor untouched.
                if (keyMemoEdit.Text != value)
                {
                    keyMemoEdit.Text = value;
                }
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool IsImageVisible
        {
            get
            {
                return pictureEditLayoutControlItem.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }

            set
            {
                if (value)
                {
                    // Both branches drop the designer's custom 338-pixel width limits on the main
                    // column so that it can resize with the picture shown or hidden.
                    mainLayoutlayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Default;
                    pictureEditLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    pictureEditLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Default;
                }
                else
                {
                    mainLayoutlayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Default;
                    pictureEditLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    // Hiding alone is not used here. The picture item also gets custom 1-wide size
                    // limits so that its slot keeps no width.
                    pictureEditLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
                    pictureEditLayoutControlItem.MaxSize = pictureEditLayoutControlItem.MinSize = new Size(1, 0);
                }
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public DevExpress.Utils.VertAlignment MessageVerticalAlignment
        {
            get
            {
                return this.messageLabelControl.Appearance.TextOptions.VAlignment;
            }

            set
            {
                this.messageLabelControl.Appearance.TextOptions.VAlignment = value;
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Editor("DevExpress.Utils.Design.DXImageEditor, DevExpress.Design.v19.2", typeof(System.Drawing.Design.UITypeEditor))]
        public Image Image
        {
            get
            {
                return pictureEdit.Image;
            }

            set
            {
                // The designer sets the picture to zoom into the frame, top-centred, read-only and
                // without a context menu.
                pictureEdit.Image = value;
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool OpenLinks { get; set; } = true;

        public KeyUserControl()
        {
            // Must come first, because the labels below are created inside InitializeComponent.
            InitializeComponent();

            // Replaces the designer's LightGray title and default label colours with colours from
            // the current skin.
            titleLabelControl.ForeColor = SkinsManager.CurrentSkin.LoginFormTitleForeColor;
            messageLabelControl.ForeColor = SkinColors.ControlForeColorFromSystemColors;
            keyTitleLabelControl.ForeColor = SkinColors.ControlForeColorFromSystemColors;
            belowKeyLabelControl.ForeColor = SkinColors.ControlForeColorFromSystemColors;
        }

        public void SetKeyFieldFocus()
        {
            // Select moves the input focus into the key box.
            keyMemoEdit.Select();
        }

        public void ClearKey()
        {
            // Clearing goes through EditValueChanged, and the empty text then sets IsKeyProvided
            // to false.
            keyMemoEdit.Text = null;
        }

        private void mainActionSimpleButton_TextChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.SimpleButton button = (DevExpress.XtraEditors.SimpleButton)sender;
            // CalcBestSize measures the button for its new text, and the width gets 20 pixels of
            // margin: a best width of 60 becomes 80. The new MaximumSize height of 0 replaces the
            // designer's 22-pixel cap.
            var size = button.CalcBestSize();
            size.Width += 20;
            button.MaximumSize = new Size(size.Width, 0);
            button.Width = size.Width;
        }

        private void messageLabelControl_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            if (OpenLinks)
            {
                // An empty href is ignored. The form that hosts this control is passed to
                // Links.OpenLink along with the link.
                if (!string.IsNullOrEmpty(e.Link))
                    Links.OpenLink(e.Link, this.FindForm());
            }

        }

        private void belowKeyLabelControl_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            if (OpenLinks)
            {
                // Uses the same rules as the message label: it acts only while OpenLinks is true
                // and the link is non-empty.
                if (!string.IsNullOrEmpty(e.Link))
                    Links.OpenLink(e.Link, this.FindForm());
            }
        }

        private void mainActionSimpleButton_Click(object sender, EventArgs e)
        {
            if (OpenLinks)
            {
                // The button carries no link of its own, so the target comes from MainActionLink.
                if (!string.IsNullOrEmpty(MainActionLink))
                    Links.OpenLink(MainActionLink, this.FindForm());
            }
        }

        private void keyMemoEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The null-conditional covers a sender that is not a MemoEdit, which counts as no key.
            // IsNullOrEmpty treats null and "" alike, so clearing the box always reads as false.
            IsKeyProvided = !string.IsNullOrEmpty((sender as DevExpress.XtraEditors.MemoEdit)?.Text);
        }

        /// <summary>
        /// Overloads the parameterless Control.Focus. Every branch returns true.
        /// </summary>
        public bool Focus(bool forward)
        {
            if (forward)
            {
                // Moving forward targets the action button when its row is visible, and the key
                // box otherwise.
                if (IsMainActionButtonVisible)
                {
                    mainActionSimpleButton.Focus();
                    return true;
                }
                else
                {
                    keyMemoEdit.Focus();
                    return true;
                }
            }
            else
            {
                // Moving backward targets the key box when the action button is visible, and the
                // action button otherwise.
                if (IsMainActionButtonVisible)
                {
                    keyMemoEdit.Focus();
                    return true;
                }
                else
                {
                    mainActionSimpleButton.Focus();
                    return true;
                }
            }
        }
    }
}
