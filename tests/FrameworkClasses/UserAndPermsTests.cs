using FrameworkClasses.Common;
using Xunit;

namespace Tests.FrameworkClasses
{
    public class UserAndPermsTests
    {
        [Fact]
        public void TaskShownByUserLevelOrExtraGroup()
        {
            FrameworkConstsBase.EnumUserType expert = FrameworkConstsBase.EnumUserType.Expert | FrameworkConstsBase.EnumUserType.ExtraGroup2;

            Assert.Equal(FrameworkConstsBase.EnumTaskEnabled.Yes, UserAndPerms.CheckPermissionForTask(expert, FrameworkConstsBase.EnumUserType.User));
            Assert.Equal(FrameworkConstsBase.EnumTaskEnabled.Hide, UserAndPerms.CheckPermissionForTask(expert, FrameworkConstsBase.EnumUserType.Master));
            Assert.Equal(FrameworkConstsBase.EnumTaskEnabled.Yes,
                UserAndPerms.CheckPermissionForTask(expert, FrameworkConstsBase.EnumUserType.Master | FrameworkConstsBase.EnumUserType.ExtraGroup2));
            Assert.Equal(FrameworkConstsBase.EnumTaskEnabled.Hide,
                UserAndPerms.CheckPermissionForTask(FrameworkConstsBase.EnumUserType.None, FrameworkConstsBase.EnumUserType.User));
        }
    }
}
