using System;
using System.Runtime.InteropServices;

namespace Unity.Services.Bellelia
{
/// <summary>
/// Opaque wrapper of a native callback pointer (captured 16-bit frames, frame count, sample rate,
/// channels per frame); it holds the pointer without owning it.
/// </summary>
internal class SWIGTYPE_p_f_p_short_int_int_int__void {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_f_p_short_int_int_int__void(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_f_p_short_int_int_int__void() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_f_p_short_int_int_int__void obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
}
