/*
 * Lists field input styles, numbered 0 to 14 explicitly, so each member's integer value is fixed
 * regardless of declaration order.
 */
namespace Garmedor.Acmp.Data
{
    public enum InputMethod
    {
        Text = 0,
        Memo = 1,
        ComboBoxEditable = 2,
        CheckBox = 3,
        Currency = 4,
        IpV4 = 5,
        Integer = 6,
        Memory = 7,
        Date = 8,
        ComboBoxFixed = 9,
        Time = 10,
        Float = 11,
        DateTime = 12,
        IpV6 = 13,
        HyperLink = 14
    }
}
