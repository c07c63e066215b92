/*
 * Carries an opaque native pointer, with no typed members, for handing back to native code through
 * getCPtr.
 */
using System;
using System.Runtime.InteropServices;

namespace Unity.Services.Bellelia
{
internal class SWIGTYPE_p_vx_participant_diagnostic_state_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_vx_participant_diagnostic_state_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Subclasses start with a null, zero handle rather than a native pointer.
  /// </summary>
  protected SWIGTYPE_p_vx_participant_diagnostic_state_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_vx_participant_diagnostic_state_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
}
