/*
 * Base for the setting objects: it keeps the property id, default value and SDK context given at
 * construction, plus a lock flag that starts false. Derived setters call
 * ThrowIfModificationIsNotEnabled before storing a value, and that method consults both the
 * context's mutability and the lock flag. Both the Locked setter and SetLocked write the flag, but
 * only the setter checks the context first.
 */
using System;
using NLog;
using GALNENIA.SpeechAir.SDK;
using GALNENIA.SpeechAir.Properties;

namespace GALNENIA.SpeechAir.Common.Configuration.Setting
{
    /// <remarks>
    /// Never has validation methods, because ISetting<X> interface includes composite type.
    /// It is confusing where setting Void in the setting objects. if it has there are too many Override methods</remarks>
    internal abstract class SettingBase<TYPE>
    {
        #region ISetting members
        public string PropertyId { get; private set; }
        public ISDKContext Context { get; private set; }

        /// <summary>
        /// 設定のロック状態を取得・設定します
        /// </summary>
        protected bool _Locked;

        public bool Locked {
            get {
                try
                {
                    SDKLog.Enter(logger, "Locked");
                    return _Locked;
                }
                catch (Exception exc)
                {
                    SDKLog.Exception(logger, exc);
                    throw;
                }
            }
            set
            {
                try
                {
                    SDKLog.Enter(logger, "set_Locked", null, value);

                    // The mutability check comes first. In an immutable context the mode test
                    // below is never reached, and whatever ThrowIfNotMutable throws propagates.
                    Context.ThrowIfNotMutable();

                    // MasterLockDisabledモード以外にしてしまうと設定をロック出来なくなるので、エラーにする。
                    if (Context.Mode != SpeechAirControlMode.MasterLockDisabled)
                    {
                        throw new InvalidOperationException("Setting Lock is not allowed in MasterLockDisabled mode.");
                    }

                    // Reached only when the context is mutable and Mode is MasterLockDisabled, so
                    // this setter can change the flag in that mode alone.
                    _Locked = value;
                }
                catch (Exception exc)
                {
                    SDKLog.Exception(logger, exc);
                    throw;
                }
            }
        }

        public TYPE DefaultValue { get; private set; }
        #endregion

        #region Internal Members
        /// <summary>
        /// Public get and set with no check; nothing in this class reads it.
        /// </summary>
        public string XmlId { get; set; }
        #endregion

        protected SettingBase(string propertyId, TYPE defaultValue, ISDKContext context)
        {
            this.PropertyId = propertyId;
            this.DefaultValue = defaultValue;
            this.Context = context;
            this._Locked = false;
        }

        /// <summary>
        /// Writes the flag directly, skipping both the mutability check and the mode check that the
        /// Locked setter applies.
        /// </summary>
        public void SetLocked(bool locked)
        {
            SDKLog.Enter(logger, "SetLocked", null, locked);
            this._Locked = locked;
        }

        /// <summary>
        /// 設定の値が現在の動作状況から変更できるかを検査し、
        /// 変更が可能ならなにも置こらないが、不可能な場合は
        /// 適切な例外を送出する
        /// </summary>
        /// <remarks>この関数はバリデーションの為値が入ったタイミングで呼び出されるため、
        /// 例外を送出する際も引数としては受け取らない</remarks>
        public void ThrowIfModificationIsNotEnabled()
        {
            SDKLog.Enter(logger, "ThrowIfModificationIsNotEnabled");

            // Runs before the lock test, so an immutable context fails even for an unlocked
            // setting. The lock test then throws only when the flag is set and Mode is anything
            // other than MasterLockDisabled. In MasterLockDisabled mode a locked setting can still
            // be changed. Locked is read through its property, which adds a log entry.
            Context.ThrowIfNotMutable();

            // SpeechAirControlModeがMasterLockDisabledでない場合にのみ検証を実施
            if (Locked && Context.Mode != SpeechAirControlMode.MasterLockDisabled)
            {
                // SpeechAirControlModeがMasterLockDisabledでない場合は
                // ロックされた設定は変更不可
                throw new InvalidOperationException("Setting the value is not possible, because setting is locked and SpeechAirControlMode is MasterLockDisabled.");
            }
        }

        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();
    }
}
