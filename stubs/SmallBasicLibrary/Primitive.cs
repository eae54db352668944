// Stand-in for Microsoft.SmallBasic.Library, which no package registry serves: only what
// src/_SmallBasicProgram.cs calls, written from those calls.
using System.Globalization;

namespace Microsoft.SmallBasic.Library
{
    /// <summary>A value that is a number or a text. One never set counts as 0 and equals no text.</summary>
    public struct Primitive
    {
        readonly string text;

        Primitive(string text)
        {
            this.text = text;
        }

        internal decimal Number
        {
            get
            {
                IsNumber(out var number);
                return number;
            }
        }

        public static implicit operator Primitive(decimal number) => new Primitive(number.ToString(CultureInfo.InvariantCulture));

        public static implicit operator Primitive(string text) => new Primitive(text);

        /// <summary>
        /// Text that is not a number counts as 0 here, so "ab" + "c" gives 0, where Small Basic
        /// joins the texts into "abc".
        /// </summary>
        public static Primitive operator +(Primitive a, Primitive b) => a.Number + b.Number;

        public static Primitive operator -(Primitive a, Primitive b) => a.Number - b.Number;

        public static Primitive operator ==(Primitive a, Primitive b) =>
            Truth(a.IsNumber(out var x) && b.IsNumber(out var y) ? x == y : a.text == b.text);

        public static Primitive operator !=(Primitive a, Primitive b) => Truth(!ConvertToBoolean(a == b));

        public static Primitive operator <(Primitive a, Primitive b) => Truth(a.Number < b.Number);

        public static Primitive operator >(Primitive a, Primitive b) => Truth(a.Number > b.Number);

        public static Primitive op_And(Primitive a, Primitive b) => Truth(ConvertToBoolean(a) && ConvertToBoolean(b));

        public static bool ConvertToBoolean(Primitive primitive) => primitive.text == "True";

        public override string ToString() => text ?? "";

        bool IsNumber(out decimal number) => decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);

        static Primitive Truth(bool value) => value ? "True" : "False";
    }
}
