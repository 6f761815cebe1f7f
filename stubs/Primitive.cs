// Stand-in for Small Basic's Primitive: a value that is text, a number or an array.
using System.Collections.Generic;
using System.Globalization;

namespace Microsoft.SmallBasic.Library
{
    public struct Primitive
    {
        private readonly string _text;
        internal readonly Dictionary<string, Primitive> Items;

        private Primitive(string text, Dictionary<string, Primitive> items)
        {
            _text = text;
            Items = items;
        }

        public static implicit operator Primitive(string text) => new Primitive(text, null);

        public static implicit operator Primitive(double number) => number.ToString(CultureInfo.InvariantCulture);

        private bool IsNumber => double.TryParse(_text, NumberStyles.Float, CultureInfo.InvariantCulture, out _);

        internal double Number => double.TryParse(_text, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) ? number : 0;

        public static Primitive operator +(Primitive a, Primitive b) => a.IsNumber && b.IsNumber ? a.Number + b.Number : a.ToString() + b.ToString();

        public static Primitive operator -(Primitive a, Primitive b) => a.Number - b.Number;

        public static Primitive operator *(Primitive a, Primitive b) => a.Number * b.Number;

        public static Primitive operator ==(Primitive a, Primitive b) => Truth(a.IsNumber && b.IsNumber ? a.Number == b.Number : a.ToString() == b.ToString());

        public static Primitive operator !=(Primitive a, Primitive b) => Truth(!ConvertToBoolean(a == b));

        public static Primitive operator <=(Primitive a, Primitive b) => Truth(a.Number <= b.Number);

        public static Primitive operator >=(Primitive a, Primitive b) => Truth(a.Number >= b.Number);

        private static Primitive Truth(bool truth) => truth ? "True" : "False";

        public static bool ConvertToBoolean(Primitive value) => value.ToString() == "True";

        public static Primitive GetArrayValue(Primitive array, Primitive index) =>
            array.Items != null && array.Items.TryGetValue(index.ToString(), out Primitive value) ? value : "";

        public static Primitive SetArrayValue(Primitive value, Primitive array, Primitive index)
        {
            var items = array.Items == null ? new Dictionary<string, Primitive>() : new Dictionary<string, Primitive>(array.Items);
            items[index.ToString()] = value;
            return new Primitive(null, items);
        }

        /// <summary>
        /// An array value holds no text, so it prints as an empty string here, unlike Small Basic,
        /// which writes an array out as text listing its items.
        /// </summary>
        public override string ToString() => _text ?? "";
    }
}
