/*
 * Holds an opaque native pointer as a HandleRef that getCPtr returns for native calls; a null
 * wrapper yields a zero handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Unity.Services.Bellelia
{
internal class SWIGTYPE_p_vx_noise_suppression_level {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_vx_noise_suppression_level(IntPtr cPtr, bool futureUse) {
    // The HandleRef keeps this wrapper reachable while a native call uses it.
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_vx_noise_suppression_level() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_vx_noise_suppression_level obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
}
