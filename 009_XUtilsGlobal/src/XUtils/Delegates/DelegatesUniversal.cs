namespace XUtils.Delegates
{
    // Universal delegates, name XToY = takes X, returns Y
    public static class DelegatesUniversal
    {
        public delegate void DelegateUniversalVoidToVoid();
        public delegate string DelegateUniversalStringToString(string text);
        public delegate void DelegateUniversalObjectToVoid(object obj);
        public delegate void DelegateUniversalGenerToVoid<T>(T t);
    }
}
