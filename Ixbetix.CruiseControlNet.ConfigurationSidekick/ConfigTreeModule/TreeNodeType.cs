/*
 * Classifies configuration tree nodes with one bit per kind, so a whole group of kinds can be
 * tested with a single mask.
 */
using System;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule
{
    /// <summary>
    /// The ulong base is required because the values go past 32 bits: ProjectUserPermission is
    /// 2^32, and the last member reaches 2^34, which int and uint cannot hold.
    /// </summary>
    [Flags]
    internal enum TreeNodeType : ulong
    {
        /// <summary>
        /// Unknow is zero, so masking it with any group gives zero and it never matches a group
        /// test.
        /// </summary>
        Unknow = 0,

        CruiseControl = 1,

        InternalSecurity = 2,
        PasswordUser = 4,
        LdapUser = 8,
        UserName = 16,

        InternalRolePermission = 32,
        InternalUserPermission = 64,

        Project = 128,
        ProjectSecurity = 256,
        SourceControl = 512,

        CronTrigger = 1024,
        FilterTrigger = 2048,
        IntervalTrigger = 4096,
        MultiTrigger = 8192,
        ParameterTrigger = 16384,
        ProjectTrigger = 32768,
        RollupTrigger = 65536,
        ScheduleTrigger = 131072,
        UrlTrigger = 262144,

        ExecTask = 524288,
        MSBuildTask = 1048576,
        NUnitTask = 2097152,
        Assembly = 4194304,

        XmlLoggerPublisher = 8388608,
        EmailPublisher = 16777216,
        ArtifactCleanupPublisher = 33554432,
        EmailUser = 67108864,
        EmailGroups = 134217728,
        EmailGroup = 268435456,
        Subject = 536870912,
        XslFile = 1073741824,

        ProjectRolePermission = 2147483648,
        ProjectUserPermission = 4294967296,

        InternalRolePermissonSecurityUser = 8589934592,
        ProjcectRolePermissonSecurityUser = 17179869184,

        /// <summary>
        /// The combined masks are for membership tests such as (type &amp; Trigger) != 0; for
        /// example, InternalSecurityUser = 4|8|16 = 28.
        /// </summary>
        InternalSecurityUser = TreeNodeType.PasswordUser | TreeNodeType.LdapUser | TreeNodeType.UserName,
        InternalPermission = TreeNodeType.InternalRolePermission | TreeNodeType.InternalUserPermission,
        ProjectPermission = TreeNodeType.ProjectRolePermission | TreeNodeType.ProjectUserPermission,

        /// <summary>
        /// This mask covers the nine trigger bits from 1024 through 262144, and a node holding any
        /// of them counts as a trigger.
        /// </summary>
        Trigger = CronTrigger | FilterTrigger | IntervalTrigger | MultiTrigger | ParameterTrigger | ProjectTrigger | RollupTrigger | ScheduleTrigger | UrlTrigger,
        Task = ExecTask | MSBuildTask | NUnitTask,
        /// <summary>
        /// EmailPublisher belongs to Publisher, but EmailUser, EmailGroups, EmailGroup, Subject and
        /// XslFile belong to no group mask.
        /// </summary>
        Publisher = XmlLoggerPublisher | EmailPublisher | ArtifactCleanupPublisher
    }
}
