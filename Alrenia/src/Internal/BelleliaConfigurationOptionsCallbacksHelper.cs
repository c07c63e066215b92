/*
 * Writes a native function pointer into a callback slot on a non-public configuration object held
 * by a Bellelia configuration options instance, using reflection at every step. The public entry
 * fixes which slot is meant and hands off to a generic routine. That routine reads the options'
 * inner config, finds the named callback property on it, and takes that property's declared type
 * as the wrapper type. It then builds a wrapper from the pointer through an (IntPtr, bool)
 * constructor and assigns it to the property. A true result means the last assignment succeeded.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace Alrenia.Internal
{
    /// <summary>
    /// Reaches private Bellelia configuration members by reflection. Any missing member or thrown
    /// exception is logged and turned into a false result, never a thrown exception.
    /// </summary>
    internal static class BelleliaConfigurationOptionsCallbacksHelper
    {
        /// <summary>
        /// Parameter list used to pick the wrapper constructor at the lookup below: an IntPtr, then
        /// a bool, in the same order as the argument array built at the invoke step.
        /// </summary>
        private static readonly Type[] CALLBACK_WRAPPER_CONSTRUCTOR_TYPES = new[] { typeof(IntPtr), typeof(bool) };

        /// <summary>
        /// Non-public instance property on BelleliaConfigurationOptions that holds the inner
        /// configuration object.
        /// </summary>
        private const string INTERNAL_BELLELIA_CONFIG_PROPERTY_NAME = "InternalBelleliaConfig";
        
        /// <summary>
        /// Name of the callback property looked up on the inner config object, not on the options
        /// object; the lookup accepts public and non-public members.
        /// </summary>
        private const string ON_AUDIO_UNIT_AFTER_CAPTURE_AUDIO_READ_CALLBACK_NAME = "pf_on_audio_unit_after_capture_audio_read";

        /// <summary>
        /// Binds the after-capture-read slot name, so its result is exactly that of the generic
        /// routine.
        /// </summary>
        public static bool InjectAfterCaptureAudioReadCallback(Unity.Services.Bellelia.BelleliaConfigurationOptions configOptions, IntPtr callbackPtr)
        {
            return InjectGenericCallback(configOptions, ON_AUDIO_UNIT_AFTER_CAPTURE_AUDIO_READ_CALLBACK_NAME, callbackPtr);
        }

        /// <summary>
        /// propertyName names the property on the inner config object; the inner object itself is
        /// always reached through INTERNAL_BELLELIA_CONFIG_PROPERTY_NAME.
        /// </summary>
        private static bool InjectGenericCallback(Unity.Services.Bellelia.BelleliaConfigurationOptions configOptions, string propertyName, IntPtr callbackPtr)
        {
            var cfgOptionType = typeof(Unity.Services.Bellelia.BelleliaConfigurationOptions);
            PropertyInfo internalConfigProperty;
            object internalConfigObject;
            try
            {
                // Searches the declared options type for non-public instance members only, so a
                // public property of this name would not match and the method would return false.
                internalConfigProperty = cfgOptionType.GetProperty(INTERNAL_BELLELIA_CONFIG_PROPERTY_NAME,
                                                                   BindingFlags.NonPublic | BindingFlags.Instance);
                if (internalConfigProperty == null)
                {
                    Debug.LogError($"No '{INTERNAL_BELLELIA_CONFIG_PROPERTY_NAME}' property in '{cfgOptionType.FullName}' class object.");
                    return false;
                }
            }
            catch (Exception e)
            {
                Debug.LogError($"Error getting '{propertyName}' property in '{cfgOptionType.FullName}' class object: {e}");
                return false;
            }

            try
            {
                // An instance getter invoked with a null configOptions throws, so a null argument
                // ends here in the catch below with a false result.
                internalConfigObject = internalConfigProperty.GetValue(configOptions);
                if (internalConfigObject == null)
                {
                    Debug.LogError($"'{INTERNAL_BELLELIA_CONFIG_PROPERTY_NAME}' property in BelleliaConfigurationOptions class object has null value!");
                    return false;
                }
            }
            catch (Exception e)
            {
                Debug.LogError($"Failure getting '{INTERNAL_BELLELIA_CONFIG_PROPERTY_NAME}' property in BelleliaConfigurationOptions class object: {e}");
                return false;
            }

            // Uses the runtime type of the inner object, so a property declared on a derived type
            // is also found.
            var internalBelleliaConfigType = internalConfigObject.GetType();
            PropertyInfo targetCallbackProperty; 
            try
            {
                targetCallbackProperty = internalBelleliaConfigType.GetProperty(propertyName,
                                                                             BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (targetCallbackProperty == null)
                {
                    Debug.LogError($"No '{propertyName}' property in internal '{internalBelleliaConfigType.FullName}' class object.");
                    return false;
                }
            }
            catch (Exception e)
            {
                Debug.LogError($"Error getting '{propertyName}' property in internal '{internalBelleliaConfigType.FullName}' class object: {e}");
                return false;
            }

            // The wrapper type is taken from the property itself, so no Bellelia-internal type name
            // is hard-coded.
            var propertyCallbackWrapperType = targetCallbackProperty.PropertyType;
            ConstructorInfo ctor;
            try
            {
                // Requires an exact (IntPtr, bool) match through the default binder; a wrapper
                // type with only other constructors makes the method return false.
                ctor = propertyCallbackWrapperType.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                                                                  Type.DefaultBinder,
                                                                  CALLBACK_WRAPPER_CONSTRUCTOR_TYPES,
                                                                  null);
                if (ctor == null)
                {
                    Debug.LogError($"No constructor with types '{CALLBACK_WRAPPER_CONSTRUCTOR_TYPES}' list in internal class '{propertyCallbackWrapperType.Name}'.");
                    return false;
                }
            }
            catch (Exception e)
            {
                Debug.LogError($"No constructor with types '{CALLBACK_WRAPPER_CONSTRUCTOR_TYPES}' list in internal class '{propertyCallbackWrapperType.Name}': {e}");
                return false;
            }

            object callbackWrapperObj;
            try
            {
                // The boolean argument is always false here; callbackPtr is passed on unchanged,
                // including any value the caller chose.
                callbackWrapperObj = ctor.Invoke(new object[] { callbackPtr, false});
            }
            catch (Exception e)
            {
                Debug.LogError($"Failed to invoke constructor of internal type '{ctor.DeclaringType.FullName}' with types 'CALLBACK_WRAPPER_CONSTRUCTOR_TYPES': {e}");
                return false;
            }

            try
            {
                // Replaces whatever value the callback property held on the object read from the
                // options above.
                targetCallbackProperty.SetValue(internalConfigObject, callbackWrapperObj);
            }
            catch (Exception e)
            {
                Debug.LogError($"Failed to invoke property setter for property {targetCallbackProperty.Name} of type '{targetCallbackProperty.DeclaringType.FullName}': {e}");
                return false;
            }

            // Reached only after every lookup, construction and assignment has succeeded.
            return true;
        }
    }       
}
