using System;

namespace Lib.NetExtension;

public static class ArgumentValidation
{
   /// <summary>
   /// Throws ArgumentOutOfRangeException naming the parameter when value is below min.
   /// </summary>
   public static void GreaterOrEqual<T>(T value, T min, string paramName) where T : IComparable<T>
   {
      if (value.CompareTo(min) < 0)
      {
         throw new ArgumentOutOfRangeException(paramName, value, $"Must be {min} or more.");
      }
   }
}
