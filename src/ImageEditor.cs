/*
 * Lets the user draw freehand on a bitmap copy of a picture. A left-button MouseDown starts a
 * stroke, each MouseMove while drawing paints a 3-pixel round-capped segment from the previous
 * point to the current one into the bitmap itself, and MouseUp ends the stroke. The pen colour is
 * read from RegistrySettings for every segment, so a colour picked with the Color button applies
 * to the next stroke and carries over to later sessions.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TelveDex
{
    /// <summary>
    /// Annotates a picture: dragging the mouse draws freehand lines on a copy of it, in the colour
    /// kept in RegistrySettings.ImageEditorColor. On OK the drawn copy is in pictureBox1.Image;
    /// the picture handed in is never changed.
    /// </summary>
    public class ImageEditor : Form
    {
        public System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panelPicture;
        private System.Windows.Forms.Button Button_Color;
        private System.Windows.Forms.Button Button_OK;
        private System.Windows.Forms.Button Button_Cancel;

        /// <summary>
        /// Image point where the previous segment of the current stroke ended; it only means
        /// something while drawing is true.
        /// </summary>
        private Point lastPoint;
        private bool drawing;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ImageEditor(Image image)
        {
            InitializeComponent();

            // AutoSize makes the picture box exactly as large as this bitmap, and the AutoScroll
            // panel scrolls when the bitmap is larger than the view.
            this.pictureBox1.Image = new Bitmap(image);
            this.Button_Color.BackColor = Color.FromArgb(RegistrySettings.ImageEditorColor);
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                drawing = true;
                // Right or middle clicks neither start a stroke nor move lastPoint.
                lastPoint = e.Location;
            } // if (e.Button == MouseButtons.Left)
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (drawing)
            {
                // The picture box shows the image at its own size, so mouse points are image
                // points.
                using (Graphics g = Graphics.FromImage(this.pictureBox1.Image))
                using (Pen pen = new Pen(Color.FromArgb(RegistrySettings.ImageEditorColor), 3))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    pen.StartCap = LineCap.Round;
                    pen.EndCap = LineCap.Round;
                    g.DrawLine(pen, lastPoint, e.Location);
                }

                lastPoint = e.Location;
                // Drawing into the Image does not repaint the box on its own, so it is invalidated
                // to show the new segment.
                this.pictureBox1.Invalidate();
            } // if (drawing)
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            // Any button release ends the stroke, including a release that never started one.
            drawing = false;
        }

        private void Button_Color_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = Color.FromArgb(RegistrySettings.ImageEditorColor);

            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Stored as an ARGB integer, the form the pen and the next editor read it back in;
                // on Cancel the stored colour is left unchanged.
                RegistrySettings.ImageEditorColor = colorDialog.Color.ToArgb();
                this.Button_Color.BackColor = colorDialog.Color;
            } // if (colorDialog.ShowDialog(this) == DialogResult.OK)
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelPicture = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Button_Color = new System.Windows.Forms.Button();
            this.Button_OK = new System.Windows.Forms.Button();
            this.Button_Cancel = new System.Windows.Forms.Button();
            this.panelPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelPicture
            // 
            this.panelPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPicture.AutoScroll = true;
            this.panelPicture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPicture.Controls.Add(this.pictureBox1);
            this.panelPicture.Location = new System.Drawing.Point(12, 12);
            this.panelPicture.Name = "panelPicture";
            this.panelPicture.Size = new System.Drawing.Size(624, 460);
            this.panelPicture.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Cross;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // Button_Color
            // 
            this.Button_Color.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Button_Color.Location = new System.Drawing.Point(12, 484);
            this.Button_Color.Name = "Button_Color";
            this.Button_Color.Size = new System.Drawing.Size(90, 23);
            this.Button_Color.TabIndex = 1;
            this.Button_Color.Text = "Color ...";
            this.Button_Color.Click += new System.EventHandler(this.Button_Color_Click);
            // 
            // Button_OK
            // 
            this.Button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Button_OK.Location = new System.Drawing.Point(480, 484);
            this.Button_OK.Name = "Button_OK";
            this.Button_OK.Size = new System.Drawing.Size(75, 23);
            this.Button_OK.TabIndex = 2;
            this.Button_OK.Text = "OK";
            this.Button_OK.UseVisualStyleBackColor = true;
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Button_Cancel.Location = new System.Drawing.Point(561, 484);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.Button_Cancel.TabIndex = 3;
            this.Button_Cancel.Text = "Cancel";
            this.Button_Cancel.UseVisualStyleBackColor = true;
            // 
            // ImageEditor
            // 
            this.AcceptButton = this.Button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Button_Cancel;
            this.ClientSize = new System.Drawing.Size(648, 519);
            this.Controls.Add(this.panelPicture);
            this.Controls.Add(this.Button_Color);
            this.Controls.Add(this.Button_OK);
            this.Controls.Add(this.Button_Cancel);
            this.MinimizeBox = false;
            this.Name = "ImageEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Annotate Picture";
            this.panelPicture.ResumeLayout(false);
            this.panelPicture.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
