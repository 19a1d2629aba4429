/*
 * For an email subject node, returns the subject setting located by the project, publisher and
 * subject ids parsed from the node's key. Every other node type goes to the successor handler
 * unchanged.
 */
using System;
using Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigTreeModule;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick.ConfigPropertyModule
{
    internal class SubjectHandler : GetPropertiesHandler
    {
        #region Public Methods

        public override object GetPropertiesObject(GetPropertiesContext getPropertiesContext)
        {
            var treeNodeIndentity = GetTreeNodeIndentity(getPropertiesContext);
            if (treeNodeIndentity.Type == TreeNodeType.Subject)
            {
                var subjectKey = ParserModule.SubjectKeyUtil.GetKey(treeNodeIndentity.Key);
                return SubjectRepository.GetSubjectById(getPropertiesContext.CruiseControl, subjectKey.ProjectId, subjectKey.PublisherId, subjectKey.Id);
            }
            return Successor.GetPropertiesObject(getPropertiesContext);
        }

        #endregion Public Methods
    }
}
