/*
 * Sends login and username-binding requests as coroutines and hands the caller a server error code
 * for each. Each Co method builds a request and runs the shared send coroutine with its callback.
 * When that finishes, the method yields the entry stored under its command code in
 * LastGameErrorCodeByCommand. On Ok status, the login callback replaces Client.CurrentUser with a
 * user built from the response. A test override supplies canned response bodies for both commands.
 */
using System;
using System.Collections;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Networking
{
    public class UserNetworking : NetworkingBase
    {
        public UserNetworking() { }

        public IEnumerator CoLogin(User user, bool createUser, bool createGuest, LoginSdkTypes sdk)
        {
            var request = new LoginRequest
            {
                DeviceId = user.DeviceId,
                UserName = user.UserName,
                Password = user.Password,
                Imei = string.Empty,
                ClientProvidedIp = string.Empty,
                PromotionUdid = string.Empty,
                SdkType = sdk,
                IsCreateGuest = createGuest,
                Create = createUser
            };
            // Waits for the whole send, including the callback, so the error code read next
            // belongs to this request.
            yield return StartCoroutine(CoSendRequest<LoginResponse>(CommandCodes.CLogin, request, LoginCallback));

            yield return LastGameErrorCodeByCommand[CommandCodes.CLogin];
        }
        
        public IEnumerator CoBind(string userName, string password)
        {
            var request = new BindUserNameRequest();
            request.UserName = userName;
            request.Password = password;
            yield return StartCoroutine(CoSendRequest<ErrorCodeResponse>(CommandCodes.CBindUserName, request, BindCallback));

            yield return LastGameErrorCodeByCommand[CommandCodes.CBindUserName];
        }

        #region Callback

        void BindCallback(NetworkRequestStatus status, IPacketHeader header, ErrorCodeResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
            {
                return;
            }
        }

        void LoginCallback(NetworkRequestStatus status, IPacketHeader header, LoginResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
            {
                return;
            }
            
            // Reached only on Ok status, so a failed login leaves the previous CurrentUser in
            // place.
            Client.CurrentUser = User.Create(response.User);
        }
        #endregion
        #region Response simulate for test

        /// <summary>
        /// Commands other than CLogin and CBindUserName leave body null, so null is returned.
        /// </summary>
        protected override TResponseBody GetFakeResponseBodyForTest<TResponseBody>(CommandCodes command, PacketBodyBase requestPacketBody)
        {
            PacketBodyBase body = null;
            
            switch (command)
            {
                case CommandCodes.CLogin:
                {
                    var userEntity = UserEntity.CreateUserEntityForNet();
                    userEntity.Id = Guid.NewGuid();
                    // Using a fresh GUID string gives every fake login a distinct user name.
                    userEntity.UserName = Guid.NewGuid().ToString();
                    userEntity.HasUserNameBound = true;
                    body = new LoginResponse { Result = GameErrorCode.Ok, User = userEntity };
                    break;
                }
                case CommandCodes.CBindUserName:
                {
                    body = new ErrorCodeResponse();
                    break;
                }
            }
            
            // Casting through object lets the concrete body convert to the generic type; a
            // mismatched TResponseBody for the command throws InvalidCastException.
            return (TResponseBody)(object)body;
        }
        #endregion
    }
}
