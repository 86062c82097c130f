/*
 * Sends add, modify, delete and list requests for the users of the device at Ip through Protocal.
 * Process receives the device's replies and turns them into events. A list reply first replaces
 * Users with the array it carries, then raises GetUsered, so handlers can read Users.
 */
using System;
using Ixdenex.bas.Core;
using static Ixdenex.bas.Core.Protocal;
using static Ixdenex.bas.Core.SubDevice;
using Ixdenex.bas.Extensions;

namespace Ixdenex.bas.Manager {
    public class UserParam :BaseDeviceParam{
        public UserInfo_t[] Users;
        public void AddUser(UserInfo_t newUser) {
            Protocal.AddUser(Ip, newUser);
        }
        public void EditUser(UserInfo_t oldUser, UserInfo_t newUser) {
            Protocal.ModifyUser(Ip, oldUser, newUser);
        }
        public void RemoveUser(UserInfo_t oldUser) {
            // The delete request does not reuse the caller's record. It is a new record with type
            // USER_INVALID, the old user's name and a fixed third argument.
            UserInfo_t userInfo = new UserInfo_t( eUserType.USER_INVALID, oldUser.Name, "000");
            Protocal.DelectUser(Ip, userInfo);
        }
        public void GetAllUser( )
        {
            Protocal.GetAllUser(Ip);
        }

        public event EventHandler<NetEventArgs> GetUsered;
        public event EventHandler<NetEventArgs> SetUsered;

        public override void Process(CorePackData packData) {
            NetEventArgs args = new NetEventArgs(packData);
            switch (packData.MessageType) {
                case EInfoType.MsgSetUserRes:
                    EventHelper.RaiseNetEvent(SetUsered, this, args);
                    break;
                case EInfoType.MsgGetUserRes:
                    // The as cast leaves Users null when ObjData is not a UserInfo_t array, and
                    // GetUsered is still raised.
                    Users = packData.ObjData as UserInfo_t[];
                    EventHelper.RaiseNetEvent(GetUsered, this, args);
                    break;
            }
        }
    }
}
