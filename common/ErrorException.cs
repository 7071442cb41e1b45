using System;

namespace common
{
    /// <summary>
    /// خطاي برنامه با پيام فارسي (مثلا نبودن فايلهاي راهنما)
    /// </summary>
    public class ErrorException : Exception
    {
        public ErrorException(string message) : base(message)
        {
        }
    }
}
