/*
 * Declares view contracts for editing constants of nine kinds, each combining two form interfaces
 * with IDisposable; every kind exposes its value as a String except the single Boolean, and the
 * integer, float and non-string array kinds also add calls to set or clear an error on the value.
 */
using System;
using Brarimex.Window.BaseForm;
using Brarimex.Design.EditForm;

namespace Brarimex.Component.Constant
{
    #region String

    internal interface StString_VI : DsEditForm_VI, BaseForm_VI, IDisposable
    {
        /// <summary>
        /// This contract has no error calls, so it gives no way to flag a rejected value.
        /// </summary>
        String Value { get; set; }
    }

    #endregion

    #region Native String

    internal interface StNativeString_VI : DsEditForm_VI, BaseForm_VI, IDisposable
    {
        String Value { get; set; }
    }

    #endregion

    #region String Array

    internal interface StStringArray_VI : DsEditForm_VI, BaseForm_VI, IDisposable
    {
        /// <summary>
        /// The whole array travels as one String, not as a String array.
        /// </summary>
        String Value { get; set; }
    }

    #endregion

    #region Integer

    internal interface StInteger_VI : DsEditForm_VI, BaseForm_VI, IDisposable
    {
        String Value { get; set; }

        void ClearError();
        /// <summary>
        /// Takes the error as a String; ClearError is the matching call that removes it.
        /// </summary>
        void SetValueError(String value);
    }

    #endregion

    #region Integer Array

    internal interface StIntegerArray_VI : DsEditForm_VI, BaseForm_VI, IDisposable
    {
        String Value { get; set; }

        void ClearError();
        void SetValueError(String value);
    }

    #endregion

    #region Float

    internal interface StFloat_VI : DsEditForm_VI, BaseForm_VI, IDisposable
    {
        String Value { get; set; }

        void ClearError();
        void SetValueError(String value);
    }

    #endregion

    #region Float Array

    internal interface StFloatArray_VI : DsEditForm_VI, BaseForm_VI, IDisposable
    {
        String Value { get; set; }

        void ClearError();
        void SetValueError(String value);
    }

    #endregion

    #region Boolean

    internal interface StBoolean_VI : DsEditForm_VI, BaseForm_VI, IDisposable
    {
        /// <summary>
        /// This is the only Value typed as Boolean, so no text conversion happens at this contract.
        /// </summary>
        Boolean Value { get; set; }
    }

    #endregion

    #region Boolean Array

    internal interface StBooleanArray_VI : DsEditForm_VI, BaseForm_VI, IDisposable
    {
        /// <summary>
        /// This is still text and, unlike the single Boolean, it carries error calls.
        /// </summary>
        String Value { get; set; }

        void ClearError();
        void SetValueError(String value);
    }

    #endregion
}
