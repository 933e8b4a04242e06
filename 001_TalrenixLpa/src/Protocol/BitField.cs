using System.Globalization;
using System.Reflection;
using System.Text;

namespace Talrenix.Lpa.Protocol
{
    /// <summary>
    /// Represents a string of bits which can be accessed as a bit field.
    /// </summary>
    /// <remarks>
    /// <note type="implement">Bit field classes should not have properties OR
    /// methods which are not derived from the subset of bit field data.
    /// This is because the <see cref="GenerateString"/> method uses reflection
    /// to generate its string representation.</note>
    /// </remarks>
    public abstract class BitField : Settings
    {
        private int _index;
        private int _count;

        #region Constructors

        /// <summary>
        /// A length of 0 is passed to the base, so nothing is padded here. The buffer must already
        /// hold index+count characters.
        /// </summary>
        protected BitField(StringBuilder sb, int index, int count)
            : base(sb, 0)
        {
            _index = index;
            _count = count;
            // Takes the current bits from the buffer. Throws if that span is not valid hex.
            _bits = int.Parse(sb.ToString(_index, _count),
                          NumberStyles.HexNumber);
        }

        #endregion

        #region Protected Members

        /// <summary>
        /// This is the cached value of the hex span. Every setter writes it back through Set, so
        /// the cache and the buffer stay in step.
        /// </summary>
        protected int _bits;

        protected void Set(int bit, bool value)
        {
            if (value)
            {
                _bits |= bit;
            }
            else
            {
                _bits &= ~bit;
            }
            // For example, bits 0x0A become "A", which is then padded to "0A" when count is 2.
            Set(_bits.ToString("X"), _index, _count);
        }

        #endregion

        #region Public Members

        public void Clear()
        {
            _bits = 0;
            // This works as intended only while count is 2 or less. The two zeros are padded or
            // cut to count digits.
            Set("00", _index, _count);
        }

        public void SetFrom(BitField value)
        {
            _bits = value._bits;
            Set(_bits.ToString("X"), _index, _count);
        }

        public override string ToString()
        {
            return GenerateString(this);
        }

        #endregion

        // Lists the names of all properties that are set
        private static string GenerateString(object o)
        {
            // Get the type of the passed object
            var t = o.GetType();

            // Get an array of PropertyInfo structures that represents all the public properties of the Type.
            var propinfo = t.GetProperties();

            var retval = new StringBuilder();

            // Every public property is read as a bool, so any property of another type makes this
            // cast throw.
            foreach (var p in propinfo)
            {
                if ((bool)p.GetValue(o, null))
                    retval.Append(p.Name + ", ");
            }
            // No property is set, so the result is empty.
            if (retval.Length < 2) { return ""; }
            // Removes the trailing ", " left after the last name.
            retval.Remove(retval.Length - 2, 2);
            return retval.ToString();
        }
    }
}
