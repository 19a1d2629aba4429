namespace Ixbetix.CruiseControlNet.DomainLayer.RepositoryModule
{
	#region
	using System;
	using Ixbetix.CruiseControlNet.Infrastructure.Aop.WrapAttribute;
	using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
	using Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule;
	#endregion

	/// <summary>
	/// Reads a project's source control settings through the project lookup.
	/// </summary>
	public class SourceControlRepository :
		ISourceControlRepository
	{
		#region 构造器

		public SourceControlRepository()
		{
			ProjectRepository  = new ProjectRepository();
		}

		#endregion

		#region 属性

		/// <summary>
		/// 项目库
		/// </summary>
		private IProjectRepository ProjectRepository { get; set; }

		#endregion

		#region 方法

		/// <summary>
		/// 获取源代码控制配置信息
		/// </summary>
		/// <param name="cruiseControl">CruiseControl.NET对象</param>
		/// <param name="projectId">项目ID</param>
		/// <returns>源代码控制配置信息</returns>
		[LogException]
		[NotThrowException, ExceptionMessageBox]
		public SourceControl GetSourceControlById(CruiseControl cruiseControl, Guid projectId)
		{
			// An unknown projectId gives a null project, and null comes back for it.
			var project = ProjectRepository.GetProjectById(cruiseControl, projectId);
			return project == null ? null : project.SourceControl;
		}

		#endregion
	}
}
