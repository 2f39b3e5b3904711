using RALSAFEN.SdKp.Client;
using RALSAFEN.SdKp.Client.Library;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SdKp.Tests
{
    public class JobTests
    {
        [Fact]
        public void Job01_RegistrationRefusesBadInputThenRegistersAndOpensTheTray()
        {
            BStores.SaveSetting("storeid", "");
            int stores = Ui.Server.Stores.Count;
            var form = Ui.Run(() => { var f = new RegistStore(); f.Show(); return f; });
            string Submit(string name, string bcode) => Ui.Run(() =>
            {
                Ui.Control<TextBox>(form, "txt_name").Text = name;
                Ui.Control<TextBox>(form, "txt_taxpayerno").Text = "91310000MA1K000009";
                Ui.Control<TextBox>(form, "txt_bcode").Text = bcode;
                Ui.Control<Button>(form, "btn_regist").PerformClick();
                var err = Ui.Control<Label>(form, "lab_err");
                return err.Visible ? err.Text : "";
            });
            Assert.Equal("门店名称为必填项！", Submit("", "661234567890-0-11"));
            Assert.Contains("设备编号格式错误", Submit("测试门店", "12345-0-11"));
            Assert.Equal(stores, Ui.Server.Stores.Count);

            Assert.Equal("", Submit("测试门店", "661234567890-0-11"));
            Assert.Equal(stores + 1, Ui.Server.Stores.Count);
            Assert.True(new BStores().Storeid() > 0);
            Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<IconForm>().Any() && !form.Visible));
        }
    }
}
