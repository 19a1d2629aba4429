/*
 * Looks up a task of a project by its id, returning the first match or null when none matches.
 */
namespace Ixbetix.CruiseControlNet.DomainLayer.RepositoryModule
{
	#region
	using System;
	using Ixbetix.CruiseControlNet.Infrastructure.Aop.WrapAttribute;
	using System.Linq;
	using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
	using Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule;
	#endregion

	public class TaskRepository : ITaskRepository
	{
		#region 方法

		/// <summary>
		/// 获取任务信息
		/// </summary>
		/// <param name="project">项目信息</param>
		/// <param name="id">任务ID</param>
		/// <returns>任务信息</returns>
		[LogException]
		[ExceptionMessageBox]
		[NotThrowException]
		public Task GetTaskById(Project project, Guid id)
		{
			// project is dereferenced without a check, so callers must pass a non-null project, as
			// the assembly lookup does by checking first.
			return project.Tasks.Where(t => t.Id == id).FirstOrDefault();
		}

		#endregion
	}
}
