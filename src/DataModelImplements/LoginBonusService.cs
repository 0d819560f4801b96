/*
 * Keeps the login bonus initial info passed at construction as this service's only state.
 */
namespace DataModelImplements
{
    using DataModel;

    public class LoginBonusService : ILoginBonusService
    {
        private readonly LoginBonusInitialInfo loginBonusInfo;

        public LoginBonusService(LoginBonusInitialInfo loginBonusInfo)
        {
            this.loginBonusInfo = loginBonusInfo;
        }
    }
}
