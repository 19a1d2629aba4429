/*
 * Finds a security user by id in one of three places: the user list of the internal security
 * settings, the user list of an internal role permission, or the user list of a project role
 * permission. The two role lookups first ask the permission repository for the permission and
 * return null when it is missing. The first lookup searches the list it is given directly.
 */
namespace Ixbetix.CruiseControlNet.DomainLayer.RepositoryModule
{
	#region
	using System;
	using System.Linq;
	using Ixbetix.CruiseControlNet.Infrastructure.Aop.WrapAttribute;
	using Ixbetix.CruiseControlNet.FacadeInterface.ConfigurationModule;
	using Ixbetix.CruiseControlNet.FacadeInterface.RepositoryModule;
	#endregion

	public class SecurityUserRepository :
		ISecurityUserRepository
	{
		#region 构造器

		public SecurityUserRepository()
		{
			ProjectRepository = new ProjectRepository();
			PermissionRepository = new PermissionRepository();
		}

		#endregion

		#region 属性

		/// <summary>
		/// 项目库
		/// </summary>
		private IProjectRepository ProjectRepository { get; set; }

		/// <summary>
		/// 权限库
		/// </summary>
		private IPermissionRepository PermissionRepository { get; set; }

		#endregion

		#region 方法

		/// <summary>
		/// 获取内置安全用户信息
		/// </summary>
		/// <param name="internalSecurity">内部安全</param>
		/// <param name="id">用户ID</param>
		/// <returns>内置安全用户信息</returns>
		[LogException]
		[NotThrowException, ExceptionMessageBox]
		public SecurityUser GetInternalSecurityUserById(InternalSecurity internalSecurity, Guid id)
		{
			// A duplicate Id yields the first match.
			return
				internalSecurity.Users.Where(
					         securityUser => securityUser.Id == id).FirstOrDefault();
		}

		/// <summary>
		/// 获取指定的内置默认角色权限安全用户信息
		/// </summary>
		/// <param name="cruiseControl">CruiseControl.NET对象</param>
		/// <param name="permissionId">权限ID</param>
		/// <param name="id">安全用户ID</param>
		/// <returns>内置默认角色权限安全用户信息</returns>
		[ExceptionMessageBox, NotThrowException, LogException]
		public SecurityUser GetInternalRolePermissonSecurityUserById(CruiseControl cruiseControl,
		                                                             Guid permissionId, Guid id)
		{
			SecurityUser securityUser = null;
			// cruiseControl is dereferenced here before any check, so it must be non-null when
			// this method is called.
			RolePermission rolePermission = PermissionRepository.GetInternalRolePermissionById(
				cruiseControl.InternalSecurity, permissionId);
			if (rolePermission != null)
			{
				// UserNames holds SecurityUser entries; a missing id gives null, and a repeated id
				// returns the earliest entry.
				securityUser = rolePermission.UserNames.Where(
					userName => userName.Id == id).FirstOrDefault();
			}
			return securityUser;
		}

		/// <summary>
		/// 获取指定项目权限安全用户信息
		/// </summary>
		/// <param name="cruiseControl">CruiseControl.NET对象</param>
		/// <param name="projectId">项目ID</param>
		/// <param name="permissionId">权限ID</param>
		/// <param name="id">安全用户ID</param>
		/// <returns>指定项目权限安全用户信息</returns>
		[LogException]
		[ExceptionMessageBox, NotThrowException]
		public SecurityUser GetProjectRolePermissonSecurityUserById(CruiseControl cruiseControl,
		                                                            Guid projectId, Guid permissionId,
		                                                            Guid id)
		{
			SecurityUser securityUser = null;
			// Unlike the internal lookup, this passes the whole cruiseControl and the projectId,
			// leaving project resolution to the permission repository.
			RolePermission rolePermission = PermissionRepository.GetProjectRolePermissionById(
				cruiseControl, projectId, permissionId);
			if (rolePermission != null)
			{
				// This is the same search as for internal permissions: null when no user in this
				// permission has the id.
				securityUser = rolePermission.UserNames.Where(
					userName => userName.Id == id).FirstOrDefault();
			}
			return securityUser;
		}

		#endregion
	}
}
