/*
 * Finds open Internet Explorer windows through the shell window list and writes four buyer values
 * into the invoice editing form of the first window whose address matches
 * CommonTools.BaiWang_IEControlsURL. CheckForm picks the form: its id must end in fpkj_spbm_form,
 * and the parent of its nearest pagecontent ancestor must be visible and carry both the page and
 * unitBox classes. Send returns false with an error message when no matching window was found or
 * no target input was filled.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using mshtml;
using SHDocVw;

namespace RALSAFEN.SdKp.Client.Api
{
    public static class IEControls
    {
        /// <summary>
        /// Matches page only as a whole whitespace-separated class token, so "pages" or "mypage"
        /// fail; unitBoxPattern works the same way.
        /// </summary>
        static Regex pagePattern = new Regex(@"(^|[ \t\r\n\f])page([ \t\r\n\f]|$)");
        static Regex unitBoxPattern = new Regex(@"(^|[ \t\r\n\f])unitBox([ \t\r\n\f]|$)");

        /// <summary>
        /// 检查是否为当前编辑表单
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        private static bool CheckForm(HTMLFormElement form)
        {
            if (form.id == null || !form.id.EndsWith("fpkj_spbm_form"))
                return false;
            IHTMLElement p = form.parentElement;
            do
            {
                // Compares the whole lowercased className, so an element with extra classes
                // besides pagecontent is skipped and the walk continues upward.
                if (p.className?.ToLower() == "pagecontent")
                {
                    p = p.parentElement;
                    if (p != null)
                    {
                        // Only the inline style is read; the first pagecontent ancestor decides
                        // the result, and the walk never continues past it.
                        if ((p.style.display ?? "").ToLower().Contains("none"))
                        {
                            return false;
                        }
                        // For a className such as "page unitBox active", both patterns match and
                        // the form qualifies.
                        return pagePattern.IsMatch(p.className ?? "") && unitBoxPattern.IsMatch(p.className ?? "");
                    }
                }
            } while ((p = p.parentElement) != null);
            return false;
        }

        public static bool Send(string GMF_MC, string GMF_NSRSBH, string GMF_DZDH, string GMF_YHZH, out string Err)
        {
            Err = String.Empty;
            string strProcessName;
            bool succeed = false;
            // ieOpen records that a window with the target address was found, and succeed records
            // that at least one of the four inputs was written.
            bool ieOpen = false;
            ShellWindows shellWindows = new ShellWindowsClass();
            // The shell window list also holds File Explorer windows, which is why the executable
            // name is checked next.
            foreach (InternetExplorer ie in (IShellWindows)shellWindows)
            {
                strProcessName = Path.GetFileNameWithoutExtension(ie.FullName).ToLower();
                if (strProcessName.Equals("iexplore") || strProcessName.Equals("iexplore.exe"))
                {
                    string uri = ie.LocationURL;
                    int a = uri.IndexOf('#');
                    int b = uri.IndexOf('?');
                    if (a > -1 || b > -1)
                    {
                        // Cuts at the earlier of '#' and '?'. For ".../kp?x=1#t" the minimum wins,
                        // and when only one is present Max picks it over the other's -1.
                        uri = uri.Substring(0, (a > -1 && b > -1) ? Math.Min(a, b) : Math.Max(a, b));
                    }
                    // Lowercasing and mapping https to http let both schemes and any letter case
                    // match the configured address.
                    uri = uri.ToLower().Replace("https://", "http://");
                    if (CommonTools.BaiWang_IEControlsURL == uri)
                    {
                        ieOpen = true;
                        IHTMLDocument2 doc = ie.Document as IHTMLDocument2;
                        foreach (HTMLFormElement form in doc.forms)
                        {
                            if (CheckForm(form))
                            {
                                var elements = form.getElementsByTagName("input");
                                // Each input is matched by id or by name, and its value is
                                // overwritten.
                                foreach (HTMLInputElement elem in elements)
                                {
                                    if (elem.id == "ghdwmc" || elem.name == "ghdwmc")
                                    {
                                        succeed = true;
                                        elem.focus();
                                        elem.value = GMF_MC;
                                    }
                                    else if (elem.id == "ghdwdm" || elem.name == "ghdwdm")
                                    {
                                        succeed = true;
                                        elem.focus();
                                        elem.value = GMF_NSRSBH;
                                    }
                                    else if (elem.id == "ghdwdzdh" || elem.name == "ghdwdzdh")
                                    {
                                        succeed = true;
                                        elem.focus();
                                        elem.value = GMF_DZDH;
                                    }
                                    else if (elem.id == "ghdwyhzh" || elem.name == "ghdwyhzh")
                                    {
                                        succeed = true;
                                        elem.focus();
                                        elem.value = GMF_YHZH;
                                    }
                                }
                                // Only the first qualifying form is filled.
                                break;
                            }
                        }
                        // Stops at the first window with the target address, even if it held no
                        // qualifying form.
                        break;
                    }
                }
            }
            // Filling any one of the four inputs counts as success.
            if (!ieOpen || !succeed)
            {
                Err = "请打开【开票网址】，并转到【开票界面】";
                return false;
            }
            return true;
        }
    }
}
