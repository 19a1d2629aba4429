/*
 * Finds an assembly entry by walking from a project to one of its NUnit tasks and then to that
 * task's assembly list. The overload taking the CruiseControl object resolves the project and
 * hands it to the overload taking a Project. That overload holds every null check, so a missing
 * level at any step yields null.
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
	public class AssemblyRepository :
		IAssemblyRepository
	{
		#region 构造器

		public AssemblyRepository()
		{
			ProjectRepository = new ProjectRepository();
			TaskRepository = new TaskRepository();
		}

		#endregion

		#region 属性

		/// <summary>
		/// 项目库
		/// </summary>
		private IProjectRepository ProjectRepository { get; set; }

		/// <summary>
		/// 任务库
		/// </summary>
		private ITaskRepository TaskRepository { get; set; }

		#endregion

		#region 方法

		/// <summary>
		/// 获取程序集信息
		/// </summary>
		/// <param name="project">项目信息</param>
		/// <param name="nunitId">NUnit任务ID</param>
		/// <param name="id">程序集ID</param>
		/// <returns>程序集信息</returns>
		[LogException]
		[NotThrowException, ExceptionMessageBox]
		public Assembly GetAssemblyById(Project project, Guid nunitId, Guid id)
		{
			Assembly assembly = null;
			if (project != null)
			{
				// The as cast makes a task with this id that is not an NUnit task count as
				// missing, so null is returned for it.
				var nunit = TaskRepository.GetTaskById(project, nunitId) as NUnit;
				if (nunit != null)
				{
					// FirstOrDefault gives null when no assembly has this id, and the first one
					// when several share it.
					assembly = nunit.Assemblies.Where(
						a => a.Id == id).FirstOrDefault();
				}
			}
			return assembly;
		}

		/// <summary>
		/// 获取程序集信息
		/// </summary>
		/// <param name="cruiseControl">CruiseControl.NET对象</param>
		/// <param name="projectId">项目ID</param>
		/// <param name="nunitId">NUnit任务ID</param>
		/// <param name="id">程序集ID</param>
		/// <returns>程序集信息</returns>
		[ExceptionMessageBox, NotThrowException, LogException]
		public Assembly GetAssemblyById(CruiseControl cruiseControl, Guid projectId,
		                                Guid nunitId, Guid id)
		{
			var project = ProjectRepository.GetProjectById(cruiseControl, projectId);
			return GetAssemblyById(project, nunitId, id);
		}

		#endregion
	}
}
