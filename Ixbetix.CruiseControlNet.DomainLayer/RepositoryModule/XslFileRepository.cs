/*
 * Finds an XSL file entry by walking from a project to one of its Email publishers and then to
 * that publisher's XSL file list. The CruiseControl overload turns the project id into a Project
 * and calls the Project overload. There, a null project, a non-Email publisher or an unknown file
 * id each lead to a null result.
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
	
	public class XslFileRepository :
		IXslFileRepository
	{
		#region 构造器

		public XslFileRepository()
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
		/// 获取XSL文件信息
		/// </summary>
		/// <param name="cruiseControl">CruiseControl.NET对象</param>
		/// <param name="projectId">项目ID</param>
		/// <param name="emailId">电子邮件ID</param>
		/// <param name="id">XSL文件ID</param>
		/// <returns>XSL文件信息</returns>
		[LogException]
		[NotThrowException, ExceptionMessageBox]
		public XslFile GetXslFileById(CruiseControl cruiseControl, Guid projectId, Guid emailId, Guid id)
		{
			// The project lookup may yield null; no check is done here because the next call does
			// it.
			var project = ProjectRepository.GetProjectById(cruiseControl, projectId);
			return GetXslFileById(project, emailId, id);
		}

		/// <summary>
		/// 获取XSL文件信息
		/// </summary>
		/// <param name="project">项目信息</param>
		/// <param name="emailId">电子邮件ID</param>
		/// <param name="id">XSL文件ID</param>
		[ExceptionMessageBox]
		[NotThrowException, LogException]
		public XslFile GetXslFileById(Project project, Guid emailId, Guid id)
		{
			XslFile xslFile = null;
			if (project != null)
			{
				var email = PublisherRepository.GetPublisherById(project, emailId) as Email;
				if (email != null)
				{
					// FirstOrDefault returns null if no XSL file has this id, and the first one if
					// several do.
					xslFile = email.XslFiles.Where(
						x => x.Id == id).FirstOrDefault();
				}
			}
			return xslFile;
		}

		#endregion
	}
}
