/*
 * Translates the public custom-field input method, which may be absent, into the internal
 * InputMethod enum. Each of the fifteen handled im-prefixed members maps to the internal member of
 * the same name without the prefix, for example imIpV4 to IpV4. Nothing throws: a null input and
 * any value not listed both become Text.
 */
using System;

namespace Garmedor.Acmp.PublicApi.Data
{
    public static class InputMethodConversion
    {
        public static Garmedor.Acmp.Data.InputMethod ToInputMethod(this TCustomFieldInputMethod_V1? value)
        {
            // A field sent without an input method is treated as plain text input, the same as
            // imText.
            if (value == null) return Garmedor.Acmp.Data.InputMethod.Text;

            switch (value)
            {
                case TCustomFieldInputMethod_V1.imText:
                    return Garmedor.Acmp.Data.InputMethod.Text;
                case TCustomFieldInputMethod_V1.imMemo:
                    return Garmedor.Acmp.Data.InputMethod.Memo;
                case TCustomFieldInputMethod_V1.imComboBoxEditable:
                    return Garmedor.Acmp.Data.InputMethod.ComboBoxEditable;
                case TCustomFieldInputMethod_V1.imCheckBox:
                    return Garmedor.Acmp.Data.InputMethod.CheckBox;
                case TCustomFieldInputMethod_V1.imCurrency:
                    return Garmedor.Acmp.Data.InputMethod.Currency;
                case TCustomFieldInputMethod_V1.imIpV4:
                    return Garmedor.Acmp.Data.InputMethod.IpV4;
                case TCustomFieldInputMethod_V1.imInteger:
                    return Garmedor.Acmp.Data.InputMethod.Integer;
                case TCustomFieldInputMethod_V1.imMemory:
                    return Garmedor.Acmp.Data.InputMethod.Memory;
                case TCustomFieldInputMethod_V1.imDate:
                    return Garmedor.Acmp.Data.InputMethod.Date;
                case TCustomFieldInputMethod_V1.imComboBoxFixed:
                    return Garmedor.Acmp.Data.InputMethod.ComboBoxFixed;
                case TCustomFieldInputMethod_V1.imTime:
                    return Garmedor.Acmp.Data.InputMethod.Time;
                case TCustomFieldInputMethod_V1.imFloat:
                    return Garmedor.Acmp.Data.InputMethod.Float;
                case TCustomFieldInputMethod_V1.imDateTime:
                    return Garmedor.Acmp.Data.InputMethod.DateTime;
                case TCustomFieldInputMethod_V1.imIpV6:
                    return Garmedor.Acmp.Data.InputMethod.IpV6;
                case TCustomFieldInputMethod_V1.imHyperLink:
                    return Garmedor.Acmp.Data.InputMethod.HyperLink;
                // An unrecognised value also falls back to Text instead of raising an error, for
                // example a numeric value from the client that matches none of the cases above. A
                // bad input method therefore quietly yields a text field.
                default:
                    return Garmedor.Acmp.Data.InputMethod.Text;
            }
        }
    }
}
