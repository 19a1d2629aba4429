/*
 * Finds an email subject setting by walking from a project to one of its Email publishers and then
 * to that publisher's subject settings. The CruiseControl overload resolves the project from its
 * id and delegates to the Project overload. That overload returns null as soon as the project, the
 * Email publisher or the subject is missing.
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

	public class SubjectRepository :
		ISubjectRepository
	{
		#region 构造器

		public SubjectRepository()
		{
			ProjectRepository = new ProjectRepository();
			PublisherRepository = new PublisherRepository();
		}

		#endregion

		#region 属性

		/// <summary>
		/// 项目库
		/// </summary>
		private IProjectRepository ProjectRepository { get; set; }

		/// <summary>
		/// 发布器库
		/// </summary>
		private IPublisherRepository PublisherRepository { get; set; }

		#endregion

		#region 方法

		/// <summary>
		/// 获取标题主题信息
		/// </summary>
		/// <param name="cruiseControl">CruiseControl.NET对象</param>
		/// <param name="projectId">项目ID</param>
		/// <param name="emailId">电子邮件ID</param>
		/// <param name="id">标题主题ID</param>
		/// <returns>标题主题信息</returns>
		[NotThrowException, LogException, ExceptionMessageBox]
		public Subject GetSubjectById(CruiseControl cruiseControl, Guid projectId, Guid emailId, Guid id)
		{
			// A null project from an unknown projectId is passed on as is; the Project overload
			// checks it.
			var project = ProjectRepository.GetProjectById(cruiseControl, projectId);
			return GetSubjectById(project, emailId, id);
		}

		/// <summary>
		/// 获取标题主题信息
		/// </summary>
		/// <param name="project">项目信息</param>
		/// <param name="emailId">电子邮件ID</param>
		/// <param name="id">标题主题ID</param>
		/// <returns>标题主题信息</returns>
		[LogException, NotThrowException]
		[ExceptionMessageBox]
		public Subject GetSubjectById(Project project, Guid emailId, Guid id)
		{
			Subject subject = null;
			if (project != null)
			{
				var email = PublisherRepository.GetPublisherById(project, emailId) as Email;
				if (email != null)
				{
					// This search runs only when the publisher is an Email; the first subject
					// setting with this id wins.
					subject = email.SubjectSettings.Where(
						s => s.Id == id).FirstOrDefault();
				}
			}
			return subject;
		}

		#endregion
	}
}
