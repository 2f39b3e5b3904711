/*
 * Lets a store's staff view and change which fields the customer scan page shows, each with its
 * prompt text and whether it must be filled. The constructor loads the current settings from the
 * server through `wxapi/getconfig` into the checkboxes, text boxes and combo boxes. The save
 * button reads those same controls back and posts them to `wxapi/setconfig`. The store id for both
 * calls comes from the `InvoiceList` passed in. On a successful save, the list's grid is updated
 * with the six enable flags and the form closes. `lab_info` is the single status line: red for
 * errors and blue for success or hints.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RALSAFEN.SdKp.Client.Api;
using Newtonsoft.Json;

namespace RALSAFEN.SdKp.Client
{
    public partial class SettingsForm : FormEx
    {
        /// <summary>
        /// Source of the `storeid` key in its `disc` dictionary, and the target of
        /// `updateDataGridView` after a successful save.
        /// </summary>
        InvoiceList _list = null;
        
        public SettingsForm(InvoiceList list)
        {
            // The controls must exist before `Load_Config` writes into them, and `_list` must be
            // set first because `Load_Config` reads `storeid` from it.
            InitializeComponent();
            this._list = list;
            Load_Config();
        }

        #region private methods

        /// <summary>
        /// Fills the controls from the server's saved configuration. `lab_info` is made visible
        /// first and is hidden again only on full success, so every failure path just sets its
        /// text. If the load fails, the designer defaults stay in place and the combo boxes keep no
        /// selection.
        /// </summary>
        private void Load_Config() 
        {
            string storeid;
            lab_info.Visible = true;

            // Without a `storeid` no request is made, and the form keeps its designer values.
            if (_list.disc.TryGetValue("storeid", out storeid))
            {
                var data = new Dictionary<string, string>();
                data.Add("storeid", storeid);

                try
                {
                    // The store id is the only form field sent. A `null` result is treated as no
                    // connection, while exceptions fall through to the catch below.
                    string json = WebApi.Post(WebApi.HttpServerUrl + "wxapi/getconfig", data, null);
                    if (json == null)
                    {
                        lab_info.ForeColor = Color.Red;
                        lab_info.Text = "与服务链接失败！";
                    }
                    else
                    {
                        //information
                        var info = new
                        {
                            success = false,
                            message = string.Empty,
                            data = new
                            {
                                storeid = 0,
                                phoneEnable = false,
                                phonePrompt = string.Empty,
                                phoneMustCreate = false,
                                orderCodeEnable = false,
                                orderCodePrompt = string.Empty,
                                orderCodeMustCreate = false,
                                roomCodeEnable = false,
                                roomCodePrompt = string.Empty,
                                roomCodeMustCreate = false,
                                tableCodeEnable = false,
                                tableCodePrompt = string.Empty,
                                tableCodeMustCreate = false,
                                seatCodeEnable = false,
                                seatCodePrompt = string.Empty,
                                seatCodeMustCreate = false,
                                remarksEnable = true,
                                remarksPrompt = string.Empty,
                                remarksMustCreate = false
                            }
                        };

                        // The anonymous object is only a shape and a set of defaults. Keys missing
                        // from the JSON keep these values, so an absent `remarksEnable` reads as
                        // true and the other flags read as false.
                        info = JsonConvert.DeserializeAnonymousType(json, info);
                        // A reply counts as valid only if `success` is true, `data` is present and
                        // `storeid` is positive. For example, `success` true with `storeid` 0 is
                        // shown as a missing store.
                        if (info.success && info.data != null && info.data.storeid > 0)
                        {
                            ck_phoneEnable.Checked = info.data.phoneEnable;
                            ck_orderCodeEnable.Checked = info.data.orderCodeEnable;
                            ck_roomCodeEnable.Checked = info.data.roomCodeEnable;
                            ck_tableCodeEnable.Checked = info.data.tableCodeEnable;
                            ck_seatCodeEnable.Checked = info.data.seatCodeEnable;
                            ck_remarksEnable.Checked = info.data.remarksEnable;

                            txt_phone.Text = info.data.phonePrompt;
                            txt_orderCode.Text = info.data.orderCodePrompt;
                            txt_roomCode.Text = info.data.roomCodePrompt;
                            txt_tableCode.Text = info.data.tableCodePrompt;
                            txt_seatCode.Text = info.data.seatCodePrompt;
                            txt_remarks.Text = info.data.remarksPrompt;

                            // Index 0 is the first item (是), meaning required, and index 1 is 是's
                            // pair (否). `SendConfig` maps back with `SelectedIndex == 0`, so the
                            // two must stay in step with the item order set in the designer.
                            cb_phone.SelectedIndex = info.data.phoneMustCreate ? 0 : 1;
                            cb_orderCode.SelectedIndex = info.data.orderCodeMustCreate ? 0 : 1;
                            cb_roomCode.SelectedIndex = info.data.roomCodeMustCreate ? 0 : 1;
                            cb_tableCode.SelectedIndex = info.data.tableCodeMustCreate ? 0 : 1;
                            cb_seatCode.SelectedIndex = info.data.seatCodeMustCreate ? 0 : 1;
                            cb_remarks.SelectedIndex = info.data.remarksMustCreate ? 0 : 1;

                            lab_info.Visible = false;
                        }
                        else
                        {
                            lab_info.ForeColor = Color.Red;
                            // Shows the server's `message` if it has one, otherwise the generic
                            // store-not-found text.
                            lab_info.Text = string.IsNullOrEmpty(info.message) ? "未找到门店信息！" : info.message;
                        }
                    }
                }
                catch
                {
                    lab_info.ForeColor = Color.Red;
                    lab_info.Text = "数据异常！";
                }
            }
            else 
            {
                lab_info.ForeColor = Color.Red;
                lab_info.Text = "未找到门店信息！";
            }
        }

        /// <summary>
        /// Saves the current control values for the store. On success it pushes the enable flags to
        /// `_list`, shows a confirmation box and closes the form. On failure it leaves the form
        /// open with the reason in `lab_info`.
        /// </summary>
        private void SendConfig() 
        {
            string storeid;

            lab_info.Visible = true;
            if (_list.disc.TryGetValue("storeid", out storeid))
            {
                var data = new Dictionary<string, string>();
                var config = new Dictionary<string, object>();

                config.Add("storeid", storeid);
                config.Add("phoneEnable", ck_phoneEnable.Checked);
                config.Add("phonePrompt", txt_phone.Text);
                // A combo box with no selection (-1), as after a failed load, is sent as not
                // required, the same as index 1.
                config.Add("phoneMustCreate", cb_phone.SelectedIndex == 0);
                config.Add("orderCodeEnable", ck_orderCodeEnable.Checked);
                config.Add("orderCodePrompt", txt_orderCode.Text);
                config.Add("orderCodeMustCreate", cb_orderCode.SelectedIndex == 0);
                config.Add("roomCodeEnable", ck_roomCodeEnable.Checked);
                config.Add("roomCodePrompt", txt_roomCode.Text);
                config.Add("roomCodeMustCreate", cb_roomCode.SelectedIndex == 0);
                config.Add("tableCodeEnable", ck_tableCodeEnable.Checked);
                config.Add("tableCodePrompt", txt_tableCode.Text);
                config.Add("tableCodeMustCreate", cb_tableCode.SelectedIndex == 0);
                config.Add("seatCodeEnable", ck_seatCodeEnable.Checked);
                config.Add("seatCodePrompt", txt_seatCode.Text);
                config.Add("seatCodeMustCreate", cb_seatCode.SelectedIndex == 0);
                config.Add("remarksEnable", ck_remarksEnable.Checked);
                config.Add("remarksPrompt", txt_remarks.Text);
                config.Add("remarksMustCreate", cb_remarks.SelectedIndex == 0);

                // The whole configuration travels as one JSON string in the `config` form field.
                // The store id is inside that JSON, as a string, rather than sent as a separate
                // field.
                data.Add("config", JsonConvert.SerializeObject(config));

                try
                {
                    string json = WebApi.Post(WebApi.HttpServerUrl + "wxapi/setconfig", data, null);
                    if (json == null)
                    {
                        //与服务链接失败
                        lab_info.ForeColor = Color.Red;
                        lab_info.Text = "与服务链接失败！";
                    }
                    else
                    {
                        // This reply's error text is read from a key named `msg`, not the
                        // `message` key that `Load_Config` reads.
                        var info = new { success = false, msg = string.Empty };
                        info = JsonConvert.DeserializeAnonymousType(json, info);
                        if (info.success)
                        {
                            lab_info.Text = "设置成功！";
                            lab_info.ForeColor = Color.Blue;

                            // Runs only after the server confirms the save, so the grid columns
                            // change only when the stored settings have changed. An exception here
                            // is also caught below.
                            _list.updateDataGridView(
                                ck_phoneEnable.Checked,
                                ck_orderCodeEnable.Checked,
                                ck_roomCodeEnable.Checked,
                                ck_tableCodeEnable.Checked,
                                ck_seatCodeEnable.Checked,
                                ck_remarksEnable.Checked
                                );

                            MessageBox.Show("设置成功！", "信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.Close();
                        }
                        else
                        {
                            //设置失败！
                            lab_info.ForeColor = Color.Red;
                            lab_info.Text = string.IsNullOrEmpty(info.msg) ? "设置失败！" : info.msg;
                        }
                    }
                }
                catch
                {
                    lab_info.ForeColor = Color.Red;
                    lab_info.Text = "数据异常！";
                }
            }
            else
            {
                lab_info.ForeColor = Color.Red;
                lab_info.Text = "未找到门店信息！";
            }
        }

        #endregion

        #region event handler

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            SendConfig();
        }

        /// <summary>
        /// Resets only the six checkboxes, with remarks on and the rest off, matching the defaults
        /// in the `Load_Config` template. Prompts and required choices are left unchanged, and
        /// nothing is sent until the save button is pressed.
        /// </summary>
        private void btn_reset_Click(object sender, EventArgs e)
        {
            ck_phoneEnable.Checked = false;
            ck_orderCodeEnable.Checked = false;
            ck_roomCodeEnable.Checked = false;
            ck_tableCodeEnable.Checked = false;
            ck_seatCodeEnable.Checked = false;
            ck_remarksEnable.Checked = true;
            lab_info.ForeColor = Color.Blue;
            lab_info.Text="已恢复默认设置，点击保存设置即可生效。";
        }

        #endregion
    }
}
