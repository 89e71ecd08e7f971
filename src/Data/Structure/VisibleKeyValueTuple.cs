/*
 * Pairs a key with a value, and its ToString returns the key's text, so any display of the pair
 * shows only the key.
 */
namespace MediaBase.Data.Structure
{
    public class VisibleKeyValueTuple<T, X>
    {
        public T Key
        {
            get;
            set;
        }

        public X Value
        {
            get;
            set;
        }

        public override string ToString()
        {
            return this.Key.ToString();
        }
    }
}
