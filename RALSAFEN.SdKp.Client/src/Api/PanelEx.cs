/*
 * A WinForms panel that paints a rounded rectangle inside its margins on every repaint. The
 * rectangle is filled from a stored fill colour, then stroked with an inner border and an outer
 * border in BorderColor. The first paint after BackColor is set to a non-transparent colour
 * captures that colour into _FillColor and resets BackColor to transparent, so later paints keep
 * using the captured colour.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

namespace RALSAFEN.SdKp.Client.Api
{
    [ToolboxBitmap(typeof(Panel))]
    public class PanelEx : System.Windows.Forms.Panel
    {
        public PanelEx()
        {
            // This call is required by the designer.
            InitializeComponent();
        }
        /// <summary>
        /// The default is near-opaque white with alpha 238, matching the DefaultValue string below.
        /// </summary>
        private System.Drawing.Color _BorderColor = System.Drawing.Color.FromArgb(238,255,255,255);
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("外观"), System.ComponentModel.Description("边框颜色"), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "238, 255, 255, 255")]
        public System.Drawing.Color BorderColor
        {
            get { return _BorderColor; }
            set { _BorderColor = value; }
        }

        /// <summary>
        /// Holds the last non-transparent BackColor seen while painting. It starts as Transparent,
        /// whose RGB is 255,255,255, so the fill is white until a colour is set.
        /// </summary>
        private System.Drawing.Color _FillColor = System.Drawing.Color.Transparent;
        private int _BorderRadius = 4;
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("外观"), System.ComponentModel.Description("边框圆角"), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.DefaultValue(4)]
        public int BorderRadius
        {
            get { return _BorderRadius; }
            // Negative radii are clamped, so -3 is stored as 0.
            set { _BorderRadius = System.Math.Max(value,0); }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // The base panel paints first, so the rounded shape is drawn over it.
            base.OnPaint(e);
            DrawContent(e.Graphics);
        }
        private void DrawContent(System.Drawing.Graphics g)
        {
            GDIHelper.InitializeGraphics(g);
            // The rectangle is inset by Margin: with Width 100 and left and right margins of 3, it
            // spans x=3 with width 94.
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(this.Margin.Left, this.Margin.Top, this.Width - this.Margin.Left - this.Margin.Right, this.Height - this.Margin.Top - this.Margin.Bottom);
            RoundRectangle rrect = new RoundRectangle(rect, this.BorderRadius);

            // The chosen colour is kept, because BackColor is made transparent below.
            if (this.BackColor != System.Drawing.Color.Transparent) _FillColor = this.BackColor;
            var color = _FillColor;
            // Both colours reuse the fill colour's RGB with alpha 188 and 255, so the fill
            // colour's own alpha is ignored.
            GDIHelper.FillPath(g, rrect, System.Drawing.Color.FromArgb(188,color.R, color.G, color.B), System.Drawing.Color.FromArgb(255, color.R, color.G, color.B));
            // Must follow the read of BackColor above; later paints fill with _FillColor.
            this.BackColor = System.Drawing.Color.Transparent;
            GDIHelper.DrawPathBorder(g, rrect, System.Drawing.Color.Red);
            // The outer border is drawn last, over the fill and inner border.
            GDIHelper.DrawPathOuterBorder(g, rrect, this.BorderColor);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion



        /// <summary> 
        /// Clean up any resources being used.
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
        /// Set by InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
