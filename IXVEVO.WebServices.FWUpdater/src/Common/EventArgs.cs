namespace IXVEVO.WebServices.Common.Tools
{
    /// <summary>
    /// Event data of one value.
    /// </summary>
    public class EventArgs<T> : System.EventArgs
    {
        public EventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }

    /// <summary>
    /// Event data of two values.
    /// </summary>
    public class EventArgs<T1, T2> : System.EventArgs
    {
        public EventArgs(T1 value, T2 value2)
        {
            Value = value;
            Value2 = value2;
        }

        public T1 Value { get; private set; }

        public T2 Value2 { get; private set; }
    }
}
