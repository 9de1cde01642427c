/*
 * Checks and normalizes a radio address that is typed or scanned into a TextBox. The text is first
 * tried as label content, either an http link whose query carries NS= and rub= options or a rubric
 * and a number separated by a space. If one of these matches, the rubric must match the caller's
 * pattern, and the box is rewritten to the eight-digit address. Any other text falls back to a
 * plain range check of 0 to 99999999. KeyPress wires this to the keyboard: Enter validates and
 * Ctrl+Enter clears the box.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Cynovan.Utils;
using Cynovan.Utils.Gui;
using Cynovan.Obmetra.Properties;

namespace Cynovan.Obmetra.Agent
{
    internal class RadioAddress
    {
        private const uint RadioAddressMin = 0;
        private const uint RadioAddressMax = 99999999;


        /// <summary>
        /// Splits at the first space: "AB 4711" gives rubric "AB" and address "00004711". Text with
        /// no space, or with a number above 99999999, fails, and both outputs become empty.
        /// </summary>
        private static bool TryParseRubricBarcode(string s, out string rubric, out string address)
        {
            // Do automatic paste detection on Cynovan labels.
            s = s.Trim();
            int i = s.IndexOf(' ');
            if (i >= 0) {
                rubric = s.Substring(0, i);
                address = s.Substring(i + 1);
                uint number;
                if (UInt32CF.TryParse(address, out number) && (number >= RadioAddressMin) && !(number > RadioAddressMax)) {
                    address = number.ToString("D8");
                    return true;
                }
            }

            rubric = string.Empty;
            address = string.Empty;
            return false;
        }


        private static bool TryParseUriBarcode(string s, out string rubric, out string address)
        {
            // Do automatic paste detection on Cynovan labels.
            s = s.Trim();
            rubric = string.Empty;
            address = string.Empty;
            Uri uri;
            // Only absolute http links from two fixed hosts with a non-empty query qualify. Query
            // includes the leading '?', hence the length check and Substring(1).
            if (Uri.TryCreate(s.Trim(), UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp) &&
                (uri.Authority == "www.metermaker.example" || uri.Authority == "qr.labelhost.example") && (uri.Query.Length > 1)) {
                // Options may be separated by ';' or '&', and prefixes match ignoring case. A
                // repeated option overwrites the earlier one, e.g. "?rub=X&NS=42" gives rubric X
                // and address 00000042.
                string[] option = uri.Query.Substring(1).Split(';', '&');
                for (int i = 0; i < option.Length; ++i) {
                    if (option[i].StartsWith("NS=", StringComparison.CurrentCultureIgnoreCase)) {
                        address = Uri.UnescapeDataString(option[i].Substring(3));
                    }
                    if (option[i].StartsWith("rub=", StringComparison.CurrentCultureIgnoreCase)) {
                        rubric = Uri.UnescapeDataString(option[i].Substring(4));
                    }
                }
                uint number;
                if (UInt32CF.TryParse(address, out number) && (number >= RadioAddressMin) && !(number > RadioAddressMax)) {
                    address = number.ToString("D8");
                    return true;
                }
            }

            rubric = string.Empty;
            address = string.Empty;
            return false;
        }


        private static bool TryParseBarcode(string s, out string rubric, out string address)
        {
            uint number;
            // The link form is tried first. The range check repeats on the already padded address,
            // so on success the same eight digits are returned.
            if ((TryParseUriBarcode(s, out rubric, out address) || TryParseRubricBarcode(s, out rubric, out address)) &&
                UInt32CF.TryParse(address, out number) && (number >= RadioAddressMin) && !(number > RadioAddressMax)) {
                address = number.ToString("D8");
                return true;
            }

            rubric = string.Empty;
            address = string.Empty;
            return false;
        }


        public static bool WarnIfInvalid(TextBox radioAddress, string rubricPattern, string radioAddressLabel,
            CancelEventArgs e)
        {
            string rubric;
            string address;
            bool addressIsInvalid;

            if (TryParseBarcode(radioAddress.Text, out rubric, out address)) {
                // IsMatch succeeds if the pattern matches anywhere in the rubric, ignoring case. A
                // mismatch warns with the rubric's name and leaves the text unchanged.
                addressIsInvalid = !Regex.IsMatch(rubric, rubricPattern, RegexOptions.IgnoreCase);
                if (addressIsInvalid) {
                    Validate.WarnUserAboutControl(string.Format(Resources.ErrorDeviceTypeNotSupportedByAgent, rubric),
                        radioAddress);
                    if (e != null) {
                        e.Cancel = true;
                    }
                }
                else {
                    radioAddress.Text = address;
                }
            }
            else {
                // Text that is not a label gets only the numeric range check, and its result is
                // returned as it is.
                addressIsInvalid = Validate.WarnIfOutOfRange(radioAddress, RadioAddressMin, RadioAddressMax,
                    radioAddressLabel, false, e);
            }
            if (addressIsInvalid) {
                // Selecting the text lets the user overwrite the rejected entry straight away.
                radioAddress.SelectAll();
            }
            return addressIsInvalid;
        }


        public static void KeyPress(TextBox radioAddress, KeyPressEventArgs e, string rubricPattern,
            string radioAddressLabel)
        {
            // Ctrl+Enter arrives as a line feed (10) and Enter as a carriage return (13); marking
            // them handled keeps them out of the text.
            if (e.KeyChar == 10) {
                // Delete radio address on Ctrl+Enter.
                radioAddress.Text = string.Empty;
                e.Handled = true;
            }
            else if (e.KeyChar == 13) {
                // Passing null means Enter only warns or rewrites the text; there is no focus
                // change to cancel.
                WarnIfInvalid(radioAddress, rubricPattern, radioAddressLabel, null);
                e.Handled = true;
            }
        }
    }
}
