using System;

namespace Unity.Services.Bellelia
{
/// <summary>
/// The configuration handed to the native voice chat at initialization; each callback field keeps
/// the pointer its wrapper hands over.
/// </summary>
internal class BelleliaConfig {
  private IntPtr pf_on_audio_unit_after_capture_audio_read_ptr;

  /// <summary>
  /// Called by the native voice chat with each captured buffer before it is sent; a null wrapper
  /// stores a zero pointer, which reads back as null.
  /// </summary>
  internal SWIGTYPE_p_f_p_short_int_int_int__void pf_on_audio_unit_after_capture_audio_read {
    set {
      pf_on_audio_unit_after_capture_audio_read_ptr = SWIGTYPE_p_f_p_short_int_int_int__void.getCPtr(value).Handle;
    }
    get {
      IntPtr cPtr = pf_on_audio_unit_after_capture_audio_read_ptr;
      return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_f_p_short_int_int_int__void(cPtr, false);
    }
  }
}
}
