using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using XF.Material.Forms.UI;

namespace Garmedor.Xamarin.Behavior
{
    /// <summary>
    /// Behavior for a masked input of text. IPv4 inputs lead to a specific IP representation
    /// </summary>
    public class MaskedBehavior : Behavior<MaterialTextField>
    {
        private string mask = string.Empty;
        private bool isIpv4 = false;

        /// <summary>
        /// Index of each literal (non-'X') mask character; null while the mask is empty.
        /// </summary>
        private IDictionary<int, char> positions;

        public string Mask
        {
            get => mask;
            set
            {
                // SetMask runs first because it can expand "IPV4", and SetPositions reads the
                // stored mask.
                mask = SetMask(value);
                SetPositions();
            }
        }

        /// <summary>
        /// Is this a IP v4 address field?
        /// </summary>
        public bool IsIpv4
        {
            get => isIpv4;
            set => isIpv4 = value;
        }

        private string SetMask(string value)
        {
            // check if a fixed IPv4 Ip address is request and then prepare it otherwise leave the mask as given
            if (value.ToUpper() == "IPV4")
            {
                // Any casing of "ipv4" switches IPv4 mode on and stores a fifteen-character mask
                // of four three-digit groups.
                isIpv4 = true;
                return "XXX.XXX.XXX.XXX";
            }

            return value;
        }

        protected override void OnAttachedTo(MaterialTextField entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(MaterialTextField entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        /// <summary>
        /// Set the position and placeholder chars
        /// </summary>
        private void SetPositions()
        {
            if (string.IsNullOrEmpty(Mask))
            {
                positions = null;
                return;
            }

            var result = new Dictionary<int, char>();
            for (var i = 0; i < Mask.Length; i++)
            {
                // Every character except 'X' is a literal; e.g. "XX-XX" yields {2: '-'}.
                if (Mask[i] != 'X')
                {
                    result.Add(i, Mask[i]);
                }
            }

            positions = result;
        }

        /// <summary>
        /// Text change behavior that modifies the input field's text depending on the values being inserted or deleted
        /// while keeping the positions.
        /// </summary>
        private void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            var entry = sender as MaterialTextField;
            var text = entry.Text;

            // Empty or whitespace text, or no mask, is left as typed.
            if (string.IsNullOrWhiteSpace(text) || positions == null)
            {
                return;
            }

            // vitally important: replace commas with dots. Naturally a periodic dot input might just lead to a comma, too, so that this needs to be taken into account here
            if (isIpv4)
            {
                text = MapIpv4(text.Replace(',', '.'));
            }


            // Input past the mask length loses its last character; the assignment raises
            // TextChanged again for the shortened text.
            if (text.Length > mask.Length)
            {
                entry.Text = text.Remove(text.Length - 1);
                return;
            }

            foreach (var positon in positions)
            {
                // Literals are inserted only outside IPv4 mode; e.g. mask "XX-XX" with text "123"
                // becomes "12-3".
                if (text.Length >= positon.Key + 1 && !isIpv4 && text.Split('.').Length < 4)
                {
                    var toInsert = positon.Value.ToString();
                    if (text.Substring(positon.Key, 1) != toInsert)
                    {
                        text = text.Insert(positon.Key, toInsert);
                    }
                }
            }

            // Writing only on change stops the handler from feeding itself, since each write
            // raises TextChanged.
            if (entry.Text != text)
            {
                entry.Text = text;
            }
        }

        /// <summary>
        /// This is used to map an IP v4 address during input. Only values between 0 and 255 are valid, so that the existing
        /// segments are contextually checked and values over 255 are being split into two segemnts.
        /// </summary>
        private string MapIpv4(string text)
        {
            // analyze the given chain of characters and check for respective values for each segment. If a number over 255 is found
            // in the last segment, its last digit is moved into a new segment
            var split = text.Split('.');

            for (var index = 0; index < split.Length; index++)
            {
                if (int.TryParse(split[index], out var value))
                {
                    if (value > 255)
                    {
                        // An over-range value in the fourth or in any non-last segment leaves the
                        // text unchanged.
                        if (index == 3 || split.Length > index + 1)
                        {
                            return text;
                        }

                        // E.g. "192.1680" becomes "192.168.0" and "256" becomes "025.6": the last
                        // digit starts a new segment, the rest is padded to three digits.
                        var overflowNumber = split[split.Length - 1].ToCharArray()[split[split.Length - 1].Length - 1];

                        split[split.Length - 1] = split[split.Length - 1].Substring(0, split[split.Length - 1].Length - 1).PadLeft(3, '0');
                        var list = split.ToList();
                        list.Add(overflowNumber.ToString());
                        return string.Join(".", list);
                    }
                }
            }

            return text;
        }
    }
}
