/*
 * Abstract inclusive bounds for a comparable type, holding text forms of both ends and a flag for
 * hiding that text. Derived classes set the values through protected setters or the constructors.
 */
using System;


namespace Garmedor.Xamarin.Prism.ControlsGenerator.Models
{
    public abstract class Range<T> where T : IComparable<T>
    {
        public string MinAsText { get; protected set; }
        public string MaxAsText { get; protected set; }
        public bool HideText { get; protected set; }
        public T Min { get; protected set; }

        public T Max { get; protected set; }

        public Range()
        {

        }

        public Range(T min, T max)
        {
            Min = min;
            Max = max;
            // The text forms are taken once here and do not follow later changes to Min or Max.
            MinAsText = Min.ToString();
            MaxAsText = Max.ToString();
        }

        public Range(T min, T max, bool hideText) : this(min, max)
        {
            HideText = hideText;
        }

        internal virtual bool IsNotInRange(T parsedValue, string rawNumberValue)
        {
            // Both ends count as inside: with Min 1 and Max 10, the value 10 passes and 11 is out
            // of range.
            return parsedValue.CompareTo(Min) < 0 || parsedValue.CompareTo(Max) > 0;
        }
    }
}
