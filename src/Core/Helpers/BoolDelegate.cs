namespace ElleLia.Helpers
{
    public delegate bool BoolDelegate();

    public static class BoolDelegateExtensions
    {
        /// <summary>
        /// Calls every member of the invocation list; true only when all of them return true, and
        /// true when there is none.
        /// </summary>
        public static bool InvokeAllMembers(this BoolDelegate p_delegate)
        {
            if (p_delegate is null)
            {
                return true;
            }

            var result = true;
            foreach (BoolDelegate member in p_delegate.GetInvocationList())
            {
                result &= member();
            }

            return result;
        }
    }
}
