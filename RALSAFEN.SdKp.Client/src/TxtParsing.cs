/*
 * Lets the user turn pasted text or an image into a company's billing details and send them on.
 * Text is posted to the server's parsing endpoint, and the returned name, tax code, address,
 * phone, bank and account fill the six boxes. An image is first shown in a picture box that can be
 * zoomed and dragged. It is then sent for OCR as a URL or as Base64 JPEG, and the recognized lines
 * become the parse text. The submit button starts disabled and is enabled only by a parse that
 * returns a tax code. panel_mask covers the form while a request runs, and _tmpImg keeps the image
 * as loaded so zooming out can restore it.
 */
using RALSAFEN.SdKp.Client.Api;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Threading;

namespace RALSAFEN.SdKp.Client
{
    public class TxtParsing : FormCurrent
    {
        #region 字段

        private string homeFolder = string.Empty;
        private string homeDisk = string.Empty;
        /// <summary>
        /// Supplies the notify-icon text checked before each submit and the disc dictionary whose
        /// "name" entry tags the debug log; when null, every submit stops at the first check.
        /// </summary>
        private IconForm iconForm = null;

        #endregion

        #region 自定义事件

        /// <summary>
        /// 构造函数
        /// </summary>
        public TxtParsing(IconForm iconForm)
        {
            InitializeComponent();
            this.iconForm = iconForm;
        }

        /// <summary>
        /// 解析文本
        /// </summary>
        /// <param name="txt"></param>
        private void Parsing(string txt)
        {
            // Serves only as the shape handed to DeserializeAnonymousType; fields missing from the
            // reply can come back null, which is why each box assignment below falls back to an
            // empty string.
            var parsed = new
            {
                name = string.Empty,
                ein = string.Empty,
                address = string.Empty,
                phone = string.Empty,
                bank = string.Empty,
                bankaccount = string.Empty
            };
            // Clears any earlier error and shows the overlay for the length of the request; the
            // last line hides the overlay again on every path through this method.
            lab_err.Visible = false;
            panel_mask.Visible = true;
            Dictionary<string, string> parameters = new() { { "txt", txt } };
            try
            {
                string strContext = WebApi.Post(WebApi.HttpServerUrl + "storeapi/parsing", parameters);
                // An empty reply deserializes to null and keeps the empty fields.
                parsed = JsonConvert.DeserializeAnonymousType(strContext, parsed) ?? parsed;
            }
            catch
            {
                // Any failure, network or JSON, resets every field to empty, so the tax-code check
                // below reports the parse as failed.
                parsed = new
                {
                    name = string.Empty,
                    ein = string.Empty,
                    address = string.Empty,
                    phone = string.Empty,
                    bank = string.Empty,
                    bankaccount = string.Empty
                };
            }
            // The tax code alone decides success: with it, submit is enabled even if every other
            // field is empty; without it, submit keeps whatever state it had.
            if (string.IsNullOrEmpty(parsed.ein))
            {
                // A submit may have left its own text and colour on the label.
                lab_err.Text = "解析失败，无效文本！";
                lab_err.ForeColor = Color.Red;
                lab_err.Visible = true;
            }
            else
            {
                btn_Ok.Enabled = true;
            }
            // The boxes are overwritten even on failure, so a failed parse also clears the results
            // of an earlier one.
            txt_unit.Text = parsed.name ?? string.Empty;
            txt_taxCode.Text = parsed.ein ?? string.Empty;
            txt_address.Text = parsed.address ?? string.Empty;
            txt_phone.Text = parsed.phone ?? string.Empty;
            txt_bank.Text = parsed.bank ?? string.Empty;
            txt_bankCode.Text = parsed.bankaccount ?? string.Empty;
            panel_mask.Visible = false;
        }
        protected override void WndProc(ref Message m)
        {
            // A message with exactly these Msg and WParam values hides the form and is not passed
            // to the base handler, so its default handling never runs; every other message goes
            // through unchanged.
            if (m.Msg == 274 && (int)m.WParam == 61536)
            {
                Hide();
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// 解析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_parsing_Click(object sender, EventArgs e)
        {
            // Submit is disabled first, so it comes back only if this parse yields a tax code.
            btn_Ok.Enabled = false;
            lab_txt_err.Visible = false;
            string text = txt_ParseString.Text;
            // Empty text shows the inline hint and a message box, and sends no request.
            if (string.IsNullOrEmpty(text))
            {
                lab_txt_err.Visible = true;
                MessageBox.Show("请输入需要解析的内容", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txt_ParseString.Focus();
            }
            else
            {
                Parsing(text);
            }
        }

        #region 图片操作

        /// <summary>
        /// 缩放图片并定位
        /// </summary>
        /// <param name="distance"></param>
        /// <param name="location"></param>
        private void ZoomImgView(int distance, Point location)
        {
            int imgW = img_view.Width;
            int imgH = img_view.Height;
            if (imgW > 0 && imgH > 0)
            {
                // The width grows by distance, and the height follows at the same ratio. Example:
                // 413x582 with distance 120 gives 533 and 582*533/413 ≈ 751.
                int resizeW = imgW + distance;
                int resizeH = Convert.ToInt32(imgH * ((double)resizeW / imgW));
                int boxW = img_view.Parent.Width;
                int boxH = img_view.Parent.Height;
                // A result smaller than the wrapper panel on either side snaps to the panel's
                // size, so the image can never shrink below its frame.
                if (resizeW < boxW || resizeH < boxH)
                {
                    resizeW = boxW;
                    resizeH = boxH;
                }
                Point old = img_view.Location;
                Image newImg = null;
                Point newImgLocation = Point.Empty;
                // At the frame size, the loaded original is shown again instead of a resampled
                // copy, and newImgLocation stays (0,0).
                if (resizeW == boxW || resizeH == boxH)
                {
                    newImg = _tmpImg;
                }
                else
                {
                    // Resamples from the image currently shown, which may itself be an earlier
                    // resized copy.
                    newImg = KiResizeImage(img_view.Image, resizeW, resizeH);
                    if (location == Point.Empty)
                    {
                        // Centres the larger image on the frame. Example: 533x751 in a 420x589
                        // panel gives (-56,-81).
                        newImgLocation = new Point((boxW - resizeW) / 2, (boxH - resizeH) / 2);
                    }
                    else
                    {
                        // Treats the anchor as the centre of a region twice its distance from the
                        // box corner and scales that region by distance. Example: anchor
                        // (100,200), box at (0,0), distance 120 gives oldW 200, newW 320, newH
                        // 640, and location (-60,-120).
                        int oldW = (location.X - old.X) * 2;
                        int oldH = (location.Y - old.Y) * 2;
                        int newW = oldW + distance;
                        int newH = Convert.ToInt32(oldH * ((double)newW / oldW));
                        newImgLocation = new Point(oldW / 2 - newW / 2 + old.X, oldH / 2 - newH / 2 + old.Y);
                    }
                }
                Image replaced = img_view.Image;
                img_view.Image = newImg;
                // Each zoom step makes a new bitmap; the one it replaces is freed unless it is the
                // loaded image kept in _tmpImg.
                if (replaced != _tmpImg && replaced != newImg) replaced?.Dispose();
                // Size and position are set after the image so the box matches the bitmap it now
                // holds.
                img_view.Width = resizeW;
                img_view.Height = resizeH;
                img_view.Location = newImgLocation;
            }
        }

        /// <summary>
        /// 图片跨线程
        /// </summary>
        /// <param name="distance"></param>
        /// <param name="location"></param>
        private void ImgInvoke(int distance, Point location)
        {
            // Without an image, zoom requests are ignored; Invoke runs the zoom on the thread that
            // owns img_view.
            if (img_view.Image != null)
            {
                img_view.Invoke(new Action(() => { ZoomImgView(distance, location); }));
            }
        }

        /// <summary>
        /// 图片粘贴解析
        /// </summary>
        private void Img_Paste()
        {
            try
            {
                IDataObject clipboard = Clipboard.GetDataObject();
                // Only file paths on the clipboard are used (a file-drop list); bitmap data copied
                // to the clipboard is not read here.
                string[] imgArray = (string[])Clipboard.GetData(DataFormats.FileDrop);
                if (imgArray != null)
                {
                    foreach (var imgUrl in imgArray)
                    {
                        // The extension test is case-sensitive, so a name ending in ".JPG" is
                        // skipped.
                        if (imgUrl.EndsWith(".jpg") || imgUrl.EndsWith(".png") || imgUrl.EndsWith(".bmp"))
                        {
                            Img_Load(imgUrl);
                            // Only the first matching file is loaded.
                            break;
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 图片高频操作
        /// </summary>
        /// <param name="keyCode"></param>
        /// <param name="e"></param>
        private void FormDesign_KeyDown(Keys keyCode, PreviewKeyDownEventArgs e)
        {
            // Ctrl+V pastes an image; Alt+Up and Alt+Down zoom by the same step as the context
            // menu, centred on the box. Each key is taken as the box's own input, so the context
            // menu's shortcut for it does not run it a second time.
            switch (e.Control)
            {
                case true:
                    switch (keyCode)
                    {
                        case Keys.V:
                            e.IsInputKey = true;
                            Img_Paste();
                            break;
                    }
                    break;
            }
            switch (e.Alt)
            {
                case true:
                    switch (keyCode)
                    {
                        case Keys.Up:
                            e.IsInputKey = true;
                            // 120 is the Delta of one standard mouse-wheel notch, so a key press
                            // zooms like one wheel step.
                            ImgInvoke(120, Point.Empty);
                            break;
                        case Keys.Down:
                            e.IsInputKey = true;
                            ImgInvoke(-120, Point.Empty);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// 缩放
        /// </summary>
        /// <param name="img"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        private static Image KiResizeImage(Image img, int width, int height)
        {
            try
            {
                // Draws the whole source into a new bitmap of the requested size with bicubic
                // interpolation; the caller owns the returned bitmap.
                Bitmap bm = new(width, height);
                Graphics g = Graphics.FromImage(bm);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(img, new System.Drawing.Rectangle(0, 0, width, height), new System.Drawing.Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);
                g.Dispose();
                return bm;
            }
            catch
            {
                // Any drawing failure yields null, which leaves the picture box without an image.
                return null;
            }
        }


        #endregion

        #region 图片控件操作 img_view...

        /// <summary>
        /// 图片控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_view_MouseWheel(object sender, MouseEventArgs e)
        {
            // A positive Delta enlarges and a negative one shrinks, anchored at the cursor
            // position within the picture box.
            ImgInvoke(e.Delta, e.Location);
        }

        /// <summary>
        /// 图片控件 支持快捷键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_view_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            FormDesign_KeyDown(e.KeyCode, e);
        }

        /// <summary>
        /// Set on mouse-down and cleared on mouse-up; together with _MouseMove it tells a click
        /// from a drag.
        /// </summary>
        private bool _MouseDown = false;
        /// <summary>
        /// Any move event sets this, so a press followed by movement never counts as a click.
        /// </summary>
        private bool _MouseMove = false;
        /// <summary>
        /// The last mouse-down point within the picture box; it is the drag origin and also the
        /// zoom anchor for the context-menu items.
        /// </summary>
        private Point _Location = new(0, 0);
        /// <summary>
        /// Shared by the click-to-upload path and the tip label; no filter is set here, so any file
        /// can be chosen.
        /// </summary>
        OpenFileDialog fileDialog = new();

        /// <summary>
        /// 图片控件 按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_view_MouseDown(object sender, MouseEventArgs e)
        {
            // Any button records the point, including the right-click that opens the context menu.
            _MouseDown = true;
            _MouseMove = false;
            _Location = e.Location;
        }

        /// <summary>
        /// 图片解析
        /// </summary>
        /// <param name="match"></param>
        private void Img_Load(Action match)
        {
            // Clears the previous results and parse text before a new image is recognized.
            txt_unit.Text = string.Empty;
            txt_taxCode.Text = string.Empty;
            txt_address.Text = string.Empty;
            txt_phone.Text = string.Empty;
            txt_bank.Text = string.Empty;
            txt_bankCode.Text = string.Empty;
            txt_ParseString.Text = string.Empty;
            lab_tip.Visible = false;
            panel_mask.Visible = true;
            try
            {
                // The action loads the image and runs OCR; success or failure inside OCR hides the
                // overlay itself.
                match?.Invoke();
                // Records the freshly loaded image as the zoom-out target.
                _tmpImg = img_view.Image;
                // Resets any earlier zoom or drag so the new image fits the frame at the origin.
                img_view.Width = img_view.Parent.Width;
                img_view.Height = img_view.Parent.Height;
                img_view.Location = new Point(0, 0);
            }
            catch
            {
                // A load failure, such as an unreadable file, leaves the box empty with no zoom
                // target.
                panel_mask.Visible = false;
                img_view.Image = null;
                _tmpImg = null;
            }
        }

        /// <summary>
        /// Baidu OCR解析 图片路径
        /// </summary>
        /// <param name="imgUrl"></param>
        private void Img_Load(string imgUrl)
        {
            // Loads from the path, then sends the pixels as Base64 JPEG.
            Img_Load(new Action(() =>
            {
                img_view.Load(imgUrl);
                Baidu_Ocr();
            }));
        }

        /// <summary>
        /// Session传输 Baidu OCR解析 图片路径
        /// </summary>
        /// <param name="imgUrl"></param>
        public void Img_LoadV2(string imgUrl)
        {
            // Public entry for a path handed in from elsewhere; it loads the image, then tries OCR
            // by URL first.
            Img_Load(new Action(() =>
            {
                img_view.Load(imgUrl);
                Baidu_Ocr(imgUrl);
            }));
        }

        /// <summary>
        /// Baidu OCR解析
        /// </summary>
        /// <param name="match"></param>
        private void Baidu_Ocr(Func<Dictionary<string, string>, string> match)
        {
            try
            {
                Dictionary<string, string> parameters = new();
                // The delegate fills the shared parameter dictionary and returns the raw reply, or
                // an empty string on a network error.
                string strContext = match.Invoke(parameters);
                var reply = new
                {
                    success = false,
                    message = string.Empty,
                    data = new
                    {
                        words_result_num = 0L,
                        type = 0,
                        words_result = new List<WordsItem>()
                    }
                };
                // An empty or null reply deserializes to null, so reading success throws and lands
                // in the catch, which only hides the overlay.
                reply = JsonConvert.DeserializeAnonymousType(strContext, reply);
                if (reply.success && reply.data != null)
                {
                    StringBuilder sb = new();
                    foreach (var item in reply.data.words_result)
                    {
                        // Each recognized line is followed by a newline. Example: ["A公司", "税号
                        // 123"] becomes "A公司\r\n税号 123\r\n".
                        sb.Append(item.words).AppendLine();
                    }
                    // The joined text is shown in the parse box and then parsed exactly as if
                    // typed there.
                    Parsing(txt_ParseString.Text = sb.ToString());
                }
                else
                {
                    // A reply reporting failure hides the overlay and leaves the boxes empty.
                    panel_mask.Visible = false;
                }
            }
            catch
            {
                panel_mask.Visible = false;
            }
        }

        /// <summary>
        /// One recognized line of the OCR reply; only its words text is read.
        /// </summary>
        public class WordsItem
        {
            public string words { get; set; }
        }

        /// <summary>
        /// Baidu OCR解析 Base64
        /// </summary>
        private void Baidu_Ocr()
        {
            // Encodes whatever the picture box currently shows, which may be a zoomed copy, as a
            // JPEG before sending.
            string base64 = null;
            panel_mask.Visible = true;
            try
            {
                using Bitmap bmp = new(img_view.Image);
                using MemoryStream ms = new();
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                byte[] arr = new byte[ms.Length];
                ms.Position = 0;
                ms.Read(arr, 0, (int)ms.Length);
                ms.Close();
                base64 = Convert.ToBase64String(arr);
            }
            catch
            {
                // No image or no encoding: nothing is sent.
                panel_mask.Visible = false;
                // Returns before any request is made.
                return;
            }

            // A network error becomes an empty string, which the caller treats as failure.
            Baidu_Ocr(parameters =>
            {
                parameters.Add("base64", base64);
                try
                {
                    return WebApi.Post(WebApi.HttpServerUrl + "storeapi/generalbasicfrombase64", parameters);
                }
                catch
                {
                    return string.Empty;
                }
            });
        }

        /// <summary>
        /// Baidu OCR解析 图片路径 base64编码传输限制
        /// </summary>
        /// <param name="imgUrl"></param>
        private void Baidu_Ocr(string imgUrl)
        {
            // When CommonTools.BinaryParsing is set, the URL attempt is skipped and the pixels are
            // sent directly.
            if (CommonTools.BinaryParsing)
            {
                Baidu_Ocr();
                return;
            }

            Baidu_Ocr(parameters =>
            {
                string strContext = string.Empty;
                // The path goes to the same endpoint under the "url" key instead of "base64".
                parameters.Add("url", imgUrl);
                try
                {
                    strContext = WebApi.Post(WebApi.HttpServerUrl + "storeapi/generalbasicfrombase64", parameters);
                }
                catch { }
                var reply = new
                {
                    success = false,
                };
                // A reply that is not JSON throws here and propagates to the caller's catch.
                reply = JsonConvert.DeserializeAnonymousType(strContext, reply);
                // A successful URL reply is returned as is; otherwise the pixels are encoded and
                // sent as a second request.
                if (reply != null && reply.success)
                {
                    return strContext;
                }
                else
                {
                    string base64 = null;
                    panel_mask.Visible = true;
                    try
                    {
                        using Bitmap bmp = new(img_view.Image);
                        using MemoryStream ms = new();
                        bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                        byte[] arr = new byte[ms.Length];
                        ms.Position = 0;
                        ms.Read(arr, 0, (int)ms.Length);
                        ms.Close();
                        base64 = Convert.ToBase64String(arr);
                    }
                    catch
                    {
                        panel_mask.Visible = false;
                    }
                    // Drops the "url" entry so the retry carries only the Base64 data.
                    parameters.Clear();
                    parameters.Add("base64", base64);
                    try
                    {
                        return WebApi.Post(WebApi.HttpServerUrl + "storeapi/generalbasicfrombase64", parameters);
                    }
                    catch
                    {
                        return string.Empty;
                    }
                }
            });
        }

        /// <summary>
        /// 图片控件 弹起
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_view_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a left click with no movement opens the file dialog; the right button is left
            // to the context menu.
            if (_MouseDown && !_MouseMove)
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        Img_Load(fileDialog.FileName);
                    }
                }
            }
            // The flags are reset after every release, so the next press starts a fresh
            // click-or-drag decision.
            _MouseDown = false;
            _MouseMove = false;
        }

        /// <summary>
        /// 图片控件 移动图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_view_MouseMove(object sender, MouseEventArgs e)
        {
            // Marks movement even with no button down; the next mouse-down clears it again.
            _MouseMove = true;
            if (_MouseDown)
            {
                int oldX = img_view.Location.X;
                int oldY = img_view.Location.Y;
                // Because e.Location is measured from the picture box itself, once the box moves
                // by this offset the cursor is back at _Location, so each event adds only the new
                // movement.
                int distanceX = e.Location.X - _Location.X;
                int distanceY = e.Location.Y - _Location.Y;
                // The box can only sit at or left of and above the frame's origin, never leaving a
                // gap at the top or left.
                int newX = Math.Min(oldX + distanceX, 0);
                int newY = Math.Min(oldY + distanceY, 0);
                int curW = img_view.Width + newX;
                int curH = img_view.Height + newY;
                // The move is applied only if the image still covers the frame on both axes.
                // Example: width 533 in a 420 frame accepts x = -56 (477 visible) but rejects x =
                // -120 (413 visible), which cancels both axes.
                if (img_view.Parent.Height <= curH && img_view.Parent.Width <= curW)
                {
                    img_view.Location = new Point(newX, newY);
                }
            }
        }
        /// <summary>
        /// Loads a chosen image for preview only, with no OCR and no reset of earlier zoom or
        /// position.
        /// </summary>
        private void lab_tip_Click(object sender, EventArgs e)
        {
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                lab_tip.Visible = false;
                img_view.Load(fileDialog.FileName);
                // Zooming back out to the box's size shows this image again.
                _tmpImg = img_view.Image;
            }
        }
        /// <summary>
        /// Hovering asks for focus on the picture box, whose PreviewKeyDown handler carries the
        /// paste and zoom keys.
        /// </summary>
        private void img_view_MouseHover(object sender, EventArgs e)
        {
            img_view.Focus();
        }
        private void lab_tip_MouseHover(object sender, EventArgs e)
        {
            img_view.Focus();
        }


        #endregion

        #region 右键菜单操作 ContextMenu... 逻辑

        /// <summary>
        /// 图片 放大
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void enlargeMenuItem_Click(object sender, EventArgs e)
        {
            // Zooms one wheel step around the last mouse-down point, normally the right-click that
            // opened the menu.
            ImgInvoke(120, _Location);
        }

        /// <summary>
        /// 图片 缩小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void minishMenuItem_Click(object sender, EventArgs e)
        {
            ImgInvoke(-120, _Location);
        }

        /// <summary>
        /// 图片 粘贴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pasteMenuItem_Click(object sender, EventArgs e)
        {
            Img_Paste();
        }

        #endregion

        /// <summary>
        /// 提交
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // Every failure message is red, so a green success colour from an earlier send is
            // reset.
            lab_err.ForeColor = Color.Red;
            // Submitting needs the IconForm's notify text to contain the project name followed by
            // 已启动; otherwise that text is shown as the message and label text.
            if (iconForm == null || !iconForm.getNotifyIconText().Contains($"{ProjectName}已启动"))
            {
                MessageBox.Show(lab_err.Text = iconForm?.getNotifyIconText(), "信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // The unit name and the tax code are required, in that order; address, phone and
                // bank fields may be empty.
                if (string.IsNullOrEmpty(txt_unit.Text))
                {
                    lab_err.Visible = true;
                    lab_err.Text = "单位名称为必填项！";

                }
                else if (string.IsNullOrEmpty(txt_taxCode.Text))
                {
                    lab_err.Visible = true;
                    lab_err.Text = "税号为必填项！";
                }
                else
                {
                    string error = null;
                    // Win32Ex.Send receives all six fields and reports failure through error,
                    // which is shown in the label.
                    if (!Win32Ex.Send(txt_unit.Text, txt_taxCode.Text, txt_address.Text, txt_phone.Text, txt_bank.Text, txt_bankCode.Text, out error))
                    {
                        lab_err.Visible = true;
                        lab_err.Text = error;
                        lab_err.ForeColor = Color.Red;
                    }
                    else
                    {
                        string mch = null;
                        // The debug log is written only when the IconForm's dictionary holds a
                        // "name" entry, which tags the entry.
                        if (iconForm.disc.TryGetValue("name", out mch))
                        {
                            WebApi.DebugLog(mch, new Dictionary<string, string>
                                {
                                    {"单位名称" , txt_unit.Text }
                                    , {"单位税号" , txt_taxCode.Text }
                                    , {"单位地址" , txt_address.Text }
                                    , {"联系电话" , txt_phone.Text }
                                    , {"开户银行" , txt_bank.Text }
                                    , {"银行账户" , txt_bankCode.Text }
                                }, 16);
                        }
                        lab_err.Visible = true;
                        lab_err.Text = "发送成功！";
                        lab_err.ForeColor = Color.Green;
                        // Paints the message, then pauses half a second before closing the form.
                        lab_err.Refresh();
                        Thread.Sleep(500);
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// 文本框输入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_ParseString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                txt_ParseString.SelectAll();
            }
        }

        /// <summary>
        /// 图片解析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void parsingMenuItem_Click(object sender, EventArgs e)
        {
            // Runs OCR again on the image currently shown, always as Base64, without clearing the
            // boxes.
            Baidu_Ocr();
        }

        /// <summary>
        /// 复制文本
        /// </summary>
        /// <param name="textBox"></param>
        public static void CopyText(params TextBoxBase[] textBox)
        {
            // Trims each box, joins them with one space and trims again. Example: "  路1号 " and ""
            // become "路1号 ".Trim(), which is "路1号".
            var text = string.Join(" ", textBox.Select(x => x.Text.Trim())).Trim();
            // Empty results are not written, so an empty selection leaves the clipboard untouched.
            if (!string.IsNullOrEmpty(text))
            {
                System.Windows.Forms.Clipboard.SetText(text);
            }
        }
        private void LblCopy_Click(object sender, EventArgs e)
        {
            CopyText(txt_unit);
        }
        private void LblCopySH_Click(object sender, EventArgs e)
        {
            CopyText(txt_taxCode);
        }

        /// <summary>
        /// Address and phone are copied together as one space-separated string.
        /// </summary>
        private void LblAddress_Click(object sender, EventArgs e)
        {
            CopyText(txt_address, txt_phone);
        }
        /// <summary>
        /// Bank name and account are copied together as one space-separated string.
        /// </summary>
        private void LblCopyBank_Click(object sender, EventArgs e)
        {
            CopyText(txt_bank, txt_bankCode);
        }
        #endregion

        #region 组件

        private Panel panel_info_body;
        private Label lab_info;
        private Label lab_err;
        private Button btn_Ok;
        private TextBox txt_bankCode;
        private Label lab_bankCode;
        private TextBox txt_bank;
        private Label lab_bank;
        private TextBox txt_phone;
        private Label lab_phone;
        private TextBox txt_address;
        private Label lab_address;
        private TextBox txt_taxCode;
        private Label lab_taxCode;
        private TextBox txt_unit;
        private Label lab_unit;
        private PanelEx panel_dragBox;
        private Label lab_img_tip;
        private PictureBox img_view;
        private Label lab_tip;
        private Panel panel_imgParsing;
        private Panel panel_main;
        private Panel panel_txtParsing;
        private Label lab_txt_tip;
        private TextBox txt_ParseString;
        private Label lab_txt_err;
        private Button btn_Parsing;
        private Panel panel_imgWrap;
        private ContextMenu contextMenu;
        private MenuItem pasteMenuItem;
        private MenuItem parsingMenuItem;
        private MenuItem enlargeMenuItem;
        private MenuItem minishMenuItem;
        /// <summary>
        /// The image as loaded or chosen; zoom steps restore it at frame size and never dispose it.
        /// </summary>
        private Image _tmpImg = null;
        private LinkLabel LblCopyBank;
        private LinkLabel LblAddress;
        private LinkLabel LblCopySH;
        private LinkLabel LblCopy;

        /// <summary>
        /// Stays null unless the designer adds components, in which case Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Covers the full client area while a parse or OCR request runs; it is added to the form
        /// first, so it sits in front of the other panels.
        /// </summary>
        private Panel panel_mask;

        #region InitializeComponent

        /// <summary>
        /// Builds the layout: image preview on the left, parse text and result boxes on the right.
        /// Submit starts disabled, and the context menu's shortcuts match the keys handled in the
        /// picture box's PreviewKeyDown handler.
        /// </summary>
        private void InitializeComponent()
        {
            lab_img_tip = new Label();
            panel_info_body = new Panel();
            LblCopyBank = new LinkLabel();
            LblAddress = new LinkLabel();
            LblCopySH = new LinkLabel();
            LblCopy = new LinkLabel();
            lab_err = new Label();
            btn_Ok = new Button();
            txt_bankCode = new TextBox();
            lab_bankCode = new Label();
            lab_phone = new Label();
            txt_bank = new TextBox();
            lab_bank = new Label();
            txt_phone = new TextBox();
            txt_address = new TextBox();
            lab_address = new Label();
            txt_taxCode = new TextBox();
            lab_taxCode = new Label();
            txt_unit = new TextBox();
            lab_unit = new Label();
            lab_info = new Label();
            panel_imgParsing = new Panel();
            panel_dragBox = new PanelEx();
            panel_imgWrap = new Panel();
            lab_tip = new Label();
            img_view = new PictureBox();
            contextMenu = new ContextMenu();
            pasteMenuItem = new MenuItem();
            parsingMenuItem = new MenuItem();
            minishMenuItem = new MenuItem();
            enlargeMenuItem = new MenuItem();
            panel_mask = new Panel();
            panel_main = new Panel();
            panel_txtParsing = new Panel();
            btn_Parsing = new Button();
            lab_txt_err = new Label();
            txt_ParseString = new TextBox();
            lab_txt_tip = new Label();
            panel_info_body.SuspendLayout();
            panel_imgParsing.SuspendLayout();
            panel_dragBox.SuspendLayout();
            panel_imgWrap.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)img_view).BeginInit();
            panel_main.SuspendLayout();
            panel_txtParsing.SuspendLayout();
            SuspendLayout();
            // 
            // lab_img_tip
            // 
            lab_img_tip.AutoSize = true;
            lab_img_tip.ForeColor = SystemColors.Highlight;
            lab_img_tip.Location = new Point(13, 10);
            lab_img_tip.Name = "lab_img_tip";
            lab_img_tip.Size = new Size(82, 15);
            lab_img_tip.TabIndex = 3;
            lab_img_tip.Text = "图片预览：";
            // 
            // panel_info_body
            // 
            panel_info_body.Controls.Add(LblCopyBank);
            panel_info_body.Controls.Add(LblAddress);
            panel_info_body.Controls.Add(LblCopySH);
            panel_info_body.Controls.Add(LblCopy);
            panel_info_body.Controls.Add(lab_err);
            panel_info_body.Controls.Add(btn_Ok);
            panel_info_body.Controls.Add(txt_bankCode);
            panel_info_body.Controls.Add(lab_bankCode);
            panel_info_body.Controls.Add(lab_phone);
            panel_info_body.Controls.Add(txt_bank);
            panel_info_body.Controls.Add(lab_bank);
            panel_info_body.Controls.Add(txt_phone);
            panel_info_body.Controls.Add(txt_address);
            panel_info_body.Controls.Add(lab_address);
            panel_info_body.Controls.Add(txt_taxCode);
            panel_info_body.Controls.Add(lab_taxCode);
            panel_info_body.Controls.Add(txt_unit);
            panel_info_body.Controls.Add(lab_unit);
            panel_info_body.Controls.Add(lab_info);
            panel_info_body.Dock = DockStyle.Bottom;
            panel_info_body.Location = new Point(0, 291);
            panel_info_body.Margin = new Padding(3, 2, 3, 2);
            panel_info_body.Name = "panel_info_body";
            panel_info_body.Size = new Size(545, 370);
            panel_info_body.TabIndex = 2;
            // 
            // LblCopyBank
            // 
            LblCopyBank.AutoSize = true;
            LblCopyBank.Location = new Point(483, 218);
            LblCopyBank.Name = "LblCopyBank";
            LblCopyBank.Size = new Size(37, 15);
            LblCopyBank.TabIndex = 31;
            LblCopyBank.TabStop = true;
            LblCopyBank.Text = "复制";
            LblCopyBank.Click += LblCopyBank_Click;
            // 
            // LblAddress
            // 
            LblAddress.AutoSize = true;
            LblAddress.Location = new Point(483, 148);
            LblAddress.Name = "LblAddress";
            LblAddress.Size = new Size(37, 15);
            LblAddress.TabIndex = 31;
            LblAddress.TabStop = true;
            LblAddress.Text = "复制";
            LblAddress.Click += LblAddress_Click;
            // 
            // LblCopySH
            // 
            LblCopySH.AutoSize = true;
            LblCopySH.Location = new Point(483, 95);
            LblCopySH.Name = "LblCopySH";
            LblCopySH.Size = new Size(37, 15);
            LblCopySH.TabIndex = 31;
            LblCopySH.TabStop = true;
            LblCopySH.Text = "复制";
            LblCopySH.Click += LblCopySH_Click;
            // 
            // LblCopy
            // 
            LblCopy.AutoSize = true;
            LblCopy.Location = new Point(483, 58);
            LblCopy.Name = "LblCopy";
            LblCopy.Size = new Size(37, 15);
            LblCopy.TabIndex = 31;
            LblCopy.TabStop = true;
            LblCopy.Text = "复制";
            LblCopy.Click += LblCopy_Click;
            // 
            // lab_err
            // 
            lab_err.AutoSize = true;
            lab_err.ForeColor = Color.Red;
            lab_err.Location = new Point(19, 284);
            lab_err.Name = "lab_err";
            lab_err.Size = new Size(157, 15);
            lab_err.TabIndex = 30;
            lab_err.Text = "解析失败，无效文本！";
            lab_err.Visible = false;
            // 
            // btn_Ok
            // 
            btn_Ok.Enabled = false;
            btn_Ok.Location = new Point(235, 319);
            btn_Ok.Margin = new Padding(3, 2, 3, 2);
            btn_Ok.Name = "btn_Ok";
            btn_Ok.Size = new Size(75, 32);
            btn_Ok.TabIndex = 29;
            btn_Ok.Text = "填充";
            btn_Ok.UseVisualStyleBackColor = true;
            btn_Ok.Click += btn_Ok_Click;
            // 
            // txt_bankCode
            // 
            txt_bankCode.Font = new Font("宋体", 11F);
            txt_bankCode.Location = new Point(133, 228);
            txt_bankCode.Margin = new Padding(3, 2, 3, 2);
            txt_bankCode.Name = "txt_bankCode";
            txt_bankCode.Size = new Size(340, 28);
            txt_bankCode.TabIndex = 28;
            // 
            // lab_bankCode
            // 
            lab_bankCode.AutoSize = true;
            lab_bankCode.Location = new Point(49, 231);
            lab_bankCode.Name = "lab_bankCode";
            lab_bankCode.Size = new Size(67, 15);
            lab_bankCode.TabIndex = 27;
            lab_bankCode.Text = "银行账户";
            // 
            // lab_phone
            // 
            lab_phone.AutoSize = true;
            lab_phone.Location = new Point(49, 161);
            lab_phone.Name = "lab_phone";
            lab_phone.Size = new Size(67, 15);
            lab_phone.TabIndex = 23;
            lab_phone.Text = "电话号码";
            // 
            // txt_bank
            // 
            txt_bank.Font = new Font("宋体", 11F);
            txt_bank.Location = new Point(133, 194);
            txt_bank.Margin = new Padding(3, 2, 3, 2);
            txt_bank.Name = "txt_bank";
            txt_bank.Size = new Size(340, 28);
            txt_bank.TabIndex = 26;
            // 
            // lab_bank
            // 
            lab_bank.AutoSize = true;
            lab_bank.Location = new Point(49, 198);
            lab_bank.Name = "lab_bank";
            lab_bank.Size = new Size(67, 15);
            lab_bank.TabIndex = 25;
            lab_bank.Text = "开户银行";
            // 
            // txt_phone
            // 
            txt_phone.Font = new Font("宋体", 11F);
            txt_phone.Location = new Point(133, 158);
            txt_phone.Margin = new Padding(3, 2, 3, 2);
            txt_phone.Name = "txt_phone";
            txt_phone.Size = new Size(340, 28);
            txt_phone.TabIndex = 24;
            // 
            // txt_address
            // 
            txt_address.Font = new Font("宋体", 11F);
            txt_address.Location = new Point(133, 122);
            txt_address.Margin = new Padding(3, 2, 3, 2);
            txt_address.Name = "txt_address";
            txt_address.Size = new Size(340, 28);
            txt_address.TabIndex = 22;
            // 
            // lab_address
            // 
            lab_address.AutoSize = true;
            lab_address.Location = new Point(45, 125);
            lab_address.Name = "lab_address";
            lab_address.Size = new Size(67, 15);
            lab_address.TabIndex = 21;
            lab_address.Text = "单位地址";
            // 
            // txt_taxCode
            // 
            txt_taxCode.Font = new Font("宋体", 11F);
            txt_taxCode.Location = new Point(133, 88);
            txt_taxCode.Margin = new Padding(3, 2, 3, 2);
            txt_taxCode.Name = "txt_taxCode";
            txt_taxCode.Size = new Size(340, 28);
            txt_taxCode.TabIndex = 20;
            // 
            // lab_taxCode
            // 
            lab_taxCode.AutoSize = true;
            lab_taxCode.Location = new Point(76, 91);
            lab_taxCode.Name = "lab_taxCode";
            lab_taxCode.Size = new Size(37, 15);
            lab_taxCode.TabIndex = 19;
            lab_taxCode.Text = "税号";
            // 
            // txt_unit
            // 
            txt_unit.Font = new Font("宋体", 11F);
            txt_unit.Location = new Point(133, 52);
            txt_unit.Margin = new Padding(3, 2, 3, 2);
            txt_unit.Name = "txt_unit";
            txt_unit.Size = new Size(340, 28);
            txt_unit.TabIndex = 18;
            // 
            // lab_unit
            // 
            lab_unit.Location = new Point(45, 56);
            lab_unit.Name = "lab_unit";
            lab_unit.Size = new Size(75, 15);
            lab_unit.TabIndex = 17;
            lab_unit.Text = "单位名称";
            // 
            // lab_info
            // 
            lab_info.AutoSize = true;
            lab_info.ForeColor = Color.Red;
            lab_info.Location = new Point(12, 10);
            lab_info.Name = "lab_info";
            lab_info.Size = new Size(112, 15);
            lab_info.TabIndex = 0;
            lab_info.Text = "解析结果如下：请核实后提交";
            // 
            // panel_imgParsing
            // 
            panel_imgParsing.Controls.Add(lab_img_tip);
            panel_imgParsing.Controls.Add(panel_dragBox);
            panel_imgParsing.Dock = DockStyle.Left;
            panel_imgParsing.Location = new Point(0, 0);
            panel_imgParsing.Margin = new Padding(3, 2, 3, 2);
            panel_imgParsing.Name = "panel_imgParsing";
            panel_imgParsing.Size = new Size(471, 661);
            panel_imgParsing.TabIndex = 3;
            // 
            // panel_dragBox
            // 
            panel_dragBox.BackColor = Color.Transparent;
            panel_dragBox.Controls.Add(panel_imgWrap);
            panel_dragBox.Location = new Point(16, 40);
            panel_dragBox.Margin = new Padding(3, 2, 3, 2);
            panel_dragBox.Name = "panel_dragBox";
            panel_dragBox.Size = new Size(444, 612);
            panel_dragBox.TabIndex = 2;
            // 
            // panel_imgWrap
            // 
            panel_imgWrap.Controls.Add(lab_tip);
            panel_imgWrap.Controls.Add(img_view);
            panel_imgWrap.Location = new Point(12, 12);
            panel_imgWrap.Margin = new Padding(3, 2, 3, 2);
            panel_imgWrap.Name = "panel_imgWrap";
            panel_imgWrap.Size = new Size(420, 589);
            panel_imgWrap.TabIndex = 0;
            // 
            // lab_tip
            // 
            lab_tip.AutoSize = true;
            lab_tip.Font = new Font("宋体", 16F);
            lab_tip.ForeColor = SystemColors.GradientInactiveCaption;
            lab_tip.Location = new Point(83, 278);
            lab_tip.Name = "lab_tip";
            lab_tip.Size = new Size(228, 27);
            lab_tip.TabIndex = 0;
            lab_tip.Text = "可粘贴或上传图片";
            lab_tip.Click += lab_tip_Click;
            lab_tip.MouseHover += lab_tip_MouseHover;
            // 
            // img_view
            // 
            img_view.ContextMenu = contextMenu;
            img_view.Location = new Point(0, 0);
            img_view.Margin = new Padding(3, 2, 3, 2);
            img_view.Name = "img_view";
            img_view.Size = new Size(413, 582);
            img_view.SizeMode = PictureBoxSizeMode.Zoom;
            img_view.TabIndex = 0;
            img_view.TabStop = false;
            img_view.MouseDown += img_view_MouseDown;
            img_view.MouseHover += img_view_MouseHover;
            img_view.MouseMove += img_view_MouseMove;
            img_view.MouseUp += img_view_MouseUp;
            img_view.MouseWheel += img_view_MouseWheel;
            img_view.PreviewKeyDown += img_view_PreviewKeyDown;
            // 
            // contextMenu
            // 
            contextMenu.MenuItems.AddRange(new MenuItem[] { pasteMenuItem, parsingMenuItem, minishMenuItem, enlargeMenuItem });
            // 
            // pasteMenuItem
            // 
            pasteMenuItem.Index = 0;
            pasteMenuItem.Shortcut = Shortcut.CtrlV;
            pasteMenuItem.Text = "粘贴";
            pasteMenuItem.Click += pasteMenuItem_Click;
            // 
            // parsingMenuItem
            // 
            parsingMenuItem.Index = 1;
            parsingMenuItem.Shortcut = Shortcut.CtrlP;
            parsingMenuItem.Text = "解析";
            parsingMenuItem.Click += parsingMenuItem_Click;
            // 
            // minishMenuItem
            // 
            minishMenuItem.Index = 2;
            minishMenuItem.Shortcut = Shortcut.AltDownArrow;
            minishMenuItem.Text = "缩小";
            minishMenuItem.Click += minishMenuItem_Click;
            // 
            // enlargeMenuItem
            // 
            enlargeMenuItem.Index = 3;
            enlargeMenuItem.Shortcut = Shortcut.AltUpArrow;
            enlargeMenuItem.Text = "放大";
            enlargeMenuItem.Click += enlargeMenuItem_Click;
            // 
            // panel_mask
            // 
            panel_mask.BackColor = Color.Azure;
            panel_mask.Location = new Point(0, 0);
            panel_mask.Margin = new Padding(4, 4, 4, 4);
            panel_mask.Name = "panel_mask";
            panel_mask.Size = new Size(1013, 661);
            panel_mask.TabIndex = 4;
            panel_mask.UseWaitCursor = true;
            panel_mask.Visible = false;
            // 
            // panel_main
            // 
            panel_main.Controls.Add(panel_txtParsing);
            panel_main.Controls.Add(panel_info_body);
            panel_main.Dock = DockStyle.Right;
            panel_main.Location = new Point(468, 0);
            panel_main.Margin = new Padding(3, 2, 3, 2);
            panel_main.Name = "panel_main";
            panel_main.Size = new Size(545, 661);
            panel_main.TabIndex = 4;
            // 
            // panel_txtParsing
            // 
            panel_txtParsing.Controls.Add(btn_Parsing);
            panel_txtParsing.Controls.Add(lab_txt_err);
            panel_txtParsing.Controls.Add(txt_ParseString);
            panel_txtParsing.Controls.Add(lab_txt_tip);
            panel_txtParsing.Dock = DockStyle.Top;
            panel_txtParsing.Location = new Point(0, 0);
            panel_txtParsing.Margin = new Padding(3, 2, 3, 2);
            panel_txtParsing.Name = "panel_txtParsing";
            panel_txtParsing.Size = new Size(545, 290);
            panel_txtParsing.TabIndex = 3;
            // 
            // btn_Parsing
            // 
            btn_Parsing.Location = new Point(235, 242);
            btn_Parsing.Margin = new Padding(3, 2, 3, 2);
            btn_Parsing.Name = "btn_Parsing";
            btn_Parsing.Size = new Size(75, 31);
            btn_Parsing.TabIndex = 3;
            btn_Parsing.Text = "解析";
            btn_Parsing.UseVisualStyleBackColor = true;
            btn_Parsing.Click += btn_parsing_Click;
            // 
            // lab_txt_err
            // 
            lab_txt_err.AutoSize = true;
            lab_txt_err.ForeColor = Color.Red;
            lab_txt_err.Location = new Point(19, 229);
            lab_txt_err.Name = "lab_txt_err";
            lab_txt_err.Size = new Size(165, 15);
            lab_txt_err.TabIndex = 2;
            lab_txt_err.Text = "请输入需要解析的内容~";
            lab_txt_err.Visible = false;
            // 
            // txt_ParseString
            // 
            txt_ParseString.Font = new Font("宋体", 11F);
            txt_ParseString.Location = new Point(19, 40);
            txt_ParseString.Margin = new Padding(3, 2, 3, 2);
            txt_ParseString.Multiline = true;
            txt_ParseString.Name = "txt_ParseString";
            txt_ParseString.ScrollBars = ScrollBars.Both;
            txt_ParseString.Size = new Size(513, 173);
            txt_ParseString.TabIndex = 1;
            txt_ParseString.KeyDown += txt_ParseString_KeyDown;
            // 
            // lab_txt_tip
            // 
            lab_txt_tip.AutoSize = true;
            lab_txt_tip.ForeColor = SystemColors.Highlight;
            lab_txt_tip.Location = new Point(15, 10);
            lab_txt_tip.Name = "lab_txt_tip";
            lab_txt_tip.Size = new Size(82, 15);
            lab_txt_tip.TabIndex = 0;
            lab_txt_tip.Text = "文本信息：";
            // 
            // TxtParsing
            // 
            AutoScaleDimensions = new SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1013, 661);
            Controls.Add(panel_mask);
            Controls.Add(panel_main);
            Controls.Add(panel_imgParsing);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(3, 2, 3, 2);
            MaximizeBox = false;
            Name = "TxtParsing";
            Text = " ";
            TopMost = true;
            panel_info_body.ResumeLayout(false);
            panel_info_body.PerformLayout();
            panel_imgParsing.ResumeLayout(false);
            panel_imgParsing.PerformLayout();
            panel_dragBox.ResumeLayout(false);
            panel_imgWrap.ResumeLayout(false);
            panel_imgWrap.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)img_view).EndInit();
            panel_main.ResumeLayout(false);
            panel_txtParsing.ResumeLayout(false);
            panel_txtParsing.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
