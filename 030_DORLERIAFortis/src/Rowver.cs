using System;

namespace DORLERIA.Fortis
{
    /// <summary>
    /// The row version (timestamp) of a database row, compared by value to detect that a row
    /// changed since it was read. It converts to and from the byte[] that the data sets hold.
    /// </summary>
    [Serializable]
    public class Rowver
    {
        private byte[] value;

        /// <summary>
        /// An empty row version of 8 zero bytes.
        /// </summary>
        public Rowver() : this(8)
        {
        }

        /// <summary>
        /// An empty row version of the given number of zero bytes.
        /// </summary>
        public Rowver(int size)
        {
            value = new byte[size];
        }

        private Rowver(byte[] value)
        {
            this.value = value;
        }

        public static implicit operator byte[](Rowver rowver)
        {
            return (object)rowver == null ? null : rowver.value;
        }

        public static implicit operator Rowver(byte[] value)
        {
            return value == null ? null : new Rowver(value);
        }

        public static bool operator ==(Rowver a, Rowver b)
        {
            if ((object)a == null || (object)b == null)
            {
                return (object)a == (object)b;
            }
            if (a.value.Length != b.value.Length)
            {
                return false;
            }
            for (int i = 0; i < a.value.Length; i++)
            {
                if (a.value[i] != b.value[i])
                {
                    return false;
                }
            }
            return true;
        }

        public static bool operator !=(Rowver a, Rowver b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return this == (obj as Rowver);
        }

        public override int GetHashCode()
        {
            return BitConverter.ToString(value).GetHashCode();
        }
    }
}
