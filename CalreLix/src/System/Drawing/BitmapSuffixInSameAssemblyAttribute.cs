/*
 * An empty marker attribute that can be applied only to an assembly.
 */
using System;

namespace System.Drawing
{
    [AttributeUsage(AttributeTargets.Assembly)]
  internal  class BitmapSuffixInSameAssemblyAttribute : System.Attribute
  {
   }
}
