/*
 * Keeps an opaque native pointer in a HandleRef so it can be passed to native code later.
 */
using System;
using System.Runtime.InteropServices;

namespace Unity.Services.Bellelia
{
internal class SWIGTYPE_p_vx_tts_utterance_impl {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_vx_tts_utterance_impl(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_vx_tts_utterance_impl() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// A null wrapper yields a zero pointer instead of throwing.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_vx_tts_utterance_impl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
}
