/*
 * Numbers device user roles, rising with privilege; zero marks an error.
 */
namespace IPCDriver.brivilio
{
    public enum DPC_USER_TYPE {
        DPC_USER_TYPE_ERROR     = 0,
        DPC_USER_TYPE_COM		= 1,		//普通用户
        DPC_USER_TYPE_OP		= 2,		//操作员
        DPC_USER_TYPE_ADMIN	    = 3,		//管理员
    };
}
