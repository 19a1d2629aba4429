/*
 * Finds a mail group by walking from a project to one of its Email publishers and then to that
 * publisher's group list. The CruiseControl overload looks up the project by id and hands it to
 * the Project overload. The null checks for project, publisher and group are therefore kept in one
 * method.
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

	public class EmailGroupRepository :
		IEmailGroupRepository
	{
		#region 构造器

		public EmailGroupRepository()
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
		/// 获取组信息
		/// </summary>
		/// <param name="project">项目信息</param>
		/// <param name="emailId">电子邮件ID</param>
		/// <param name="id">邮件组ID</param>
		/// <returns>组信息</returns>
		[NotThrowException]
		[ExceptionMessageBox, LogException]
		public Group GetGroupById(Project project, Guid emailId, Guid id)
		{
			Group group = null;
			if (project != null)
			{
				// A publisher with this id that is not an Email fails the as cast and is treated
				// like a missing one, giving null.
				var email = PublisherRepository.GetPublisherById(project, emailId) as Email;
				if (email != null)
				{
					group = email.Groups.Where(
						g => g.Id == id).FirstOrDefault();
				}
			}
			return group;
		}

		/// <summary>
		/// 获取组信息
		/// </summary>
		/// <param name="cruiseControl">CruiseControl.NET对象</param>
		/// <param name="projectId">项目ID</param>
		/// <param name="emailId">电子邮件ID</param>
		/// <param name="id">邮件组ID</param>
		[NotThrowException, LogException]
		[ExceptionMessageBox]
		public Group GetGroupById(CruiseControl cruiseControl, Guid projectId, Guid emailId, Guid id)
		{
			// An unknown projectId leaves project null, which the other overload turns into a null
			// result.
			var project = ProjectRepository.GetProjectById(cruiseControl, projectId);
			return GetGroupById(project, emailId, id);
		}

		#endregion
	}
}
