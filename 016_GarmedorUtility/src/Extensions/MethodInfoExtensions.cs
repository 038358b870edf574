namespace Garmedor.Utility.Extensions.MethodInfo
{
    public static class MethodInfoExtensions
    {
        /// <summary>
        /// A delegate of type <typeparamref name="T"/> for the method, bound to target.
        /// </summary>
        public static T CreateDelegate<T>(this System.Reflection.MethodInfo method, object target) where T : System.Delegate
        {
            return (T)method.CreateDelegate(typeof(T), target);
        }
    }
}
