/*
 * Lists the schema-upgrade steps as one property per version. Each property is typed to that
 * version's base class, so callers need not know the connection type. The class is abstract and
 * its setters are protected, so only a derived set such as UpgradeCommandsSet assigns them. A
 * property that nothing assigns reads as null.
 */
using Brivitro.Data.Base.Interfaces;
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Commands.Upgrade;
using Brivitro.Data.Tools;
using System.Data.Common;

namespace Brivitro.Data.Commands
{
    public abstract class UpgradeCommandsSetBase
    {
        #region Upgrade
        /// <summary>
        /// Properties run in ascending version order from 5.1 up to 10.3.
        /// </summary>
        public V5_1Base V5_1 { get; protected set; }
        public V5_2Base V5_2 { get; protected set; }
        public V6_0Base V6_0 { get; protected set; }
        public V6_0_1Base V6_0_1 { get; protected set; }
        public V6_0_2Base V6_0_2 { get; protected set; }
        public V6_0_3Base V6_0_3 { get; protected set; }
        public V6_1Base V6_1 { get; protected set; }
        public V7_0Base V7_0 { get; protected set; }
        public V7_1Base V7_1 { get; protected set; }
        public V7_2Base V7_2 { get; protected set; }
        public V7_2_2Base V7_2_2 { get; protected set; }
        public V7_3Base V7_3 { get; protected set; }
        public V7_4Base V7_4 { get; protected set; }
        public V7_5Base V7_5 { get; protected set; }
        public V8_0Base V8_0 { get; protected set; }
        public V8_1Base V8_1 { get; protected set; }
        public V8_2Base V8_2 { get; protected set; }
        public V9_1Base V9_1 { get; protected set; }
        public V10_0Base V10_0 { get; protected set; }
        public V10_1Base V10_1 { get; protected set; }
        public V10_2Base V10_2 { get; protected set; }
        public V10_3Base V10_3 { get; protected set; }
        #endregion
    }
}
