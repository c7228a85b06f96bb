using System;
using Common.Containers;
using Common.Datas.CollectionFactories.Users;
using Common.Providers.Users;
using Unity;

namespace Common.Updaters.Users
{
    /// <summary>Records the prompts shown to a member on the member's tracking, created on first use.</summary>
    public class UserTrackingBuilder : IUserTrackingBuilder
    {
        private readonly IUserTrackingProvider _provider;
        private readonly IUserTrackingFactory _factory;
        private readonly IUserTrackingUpdater _updater;

        public UserTrackingBuilder()
        {
            var container = UnityContainerCommon.GetContainer();
            _provider = container.Resolve<IUserTrackingProvider>();
            _factory = container.Resolve<IUserTrackingFactory>();
            _updater = container.Resolve<IUserTrackingUpdater>();
        }

        public void InviteContactsAddClosingEvent(string userid)
        {
            Change(userid, a => a.InviteContactsDialog.ClosingEventCount++);
        }

        public void InviteContactPutNeverToAsk(string userid)
        {
            Change(userid, a => a.InviteContactsDialog.NeverToAsk = true);
        }

        public void InviteContactAddDisplayed(string userid)
        {
            Change(userid, a => a.InviteContactsDialog.TimesDisplayed++);
        }

        public void CatInvestPutNeverToAsk(string userid)
        {
            Change(userid, a => a.CatInvestNeverAsk = true);
        }

        public void TagInvestPutNeverToAsk(string userid)
        {
            Change(userid, a => a.TagInvestNeverAsk = true);
        }

        private void Change(string userid, Action<UserTracking> change)
        {
            var tracking = _provider.GetUser(userid) ?? _factory.Create(userid);
            if (tracking.InviteContactsDialog == null) tracking.InviteContactsDialog = new AskingInviteContactsTracking();
            change(tracking);
            _updater.Update(tracking);
        }
    }
}
