// Part of the stand-in server: the text parsing behind storeapi/parsing. Labelled lines are read
// first ("名称：…"), then the patterns of a tax number, phone number and bank account.
using System.Linq;
using System.Text.RegularExpressions;

namespace SdKp.StubServer
{
    public static class TextParser
    {
        private static readonly (string field, string labels)[] Labels =
        {
            ("name", "单位名称|公司名称|名称|抬头"),
            ("ein", "纳税人识别号|统一社会信用代码|税号"),
            ("address", "单位地址|地址"),
            ("phone", "联系电话|电话号码|电话"),
            ("bankaccount", "银行账号|银行账户|账号|帐号"),
            ("bank", "开户银行|开户行"),
        };

        public static object Parse(string txt)
        {
            var found = Labels.ToDictionary(x => x.field, x => "");
            var lines = txt.Split('\n').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
            foreach (string line in lines)
            {
                foreach (var (field, labels) in Labels)
                {
                    var m = Regex.Match(line, "^(?:" + labels + ")\\s*[:：]?\\s*(.+)$");
                    if (m.Success && found[field] == "")
                    {
                        found[field] = m.Groups[1].Value.Trim();
                        break;
                    }
                }
            }
            string all = string.Join("\n", lines);
            if (found["ein"] == "") found["ein"] = Regex.Match(all, @"\b[0-9A-Z]{15,20}\b").Value;
            if (found["phone"] == "") found["phone"] = Regex.Match(all, @"\b(0\d{2,3}-?\d{7,8}|1\d{10})\b").Value;
            if (found["bankaccount"] == "") found["bankaccount"] = Regex.Match(all, @"\b\d{12,25}\b").Value;
            if (found["name"] == "") found["name"] = lines.FirstOrDefault(x => x.EndsWith("公司")) ?? "";
            return new { name = found["name"], ein = found["ein"], address = found["address"], phone = found["phone"], bank = found["bank"], bankaccount = found["bankaccount"] };
        }
    }
}
