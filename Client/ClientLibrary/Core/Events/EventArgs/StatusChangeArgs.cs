/*
 * Event data bundling two status flags with unread mail and friend request counts. The flags are
 * stored through private write-only setters, so handlers can read only the two counts, which as
 * uint are never negative.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs
{
    using System;

    public class StatusChangeArgs : EventArgs
    {
        private bool _generateRoomChange;

        private bool _newDaldedorFromGenerateRoom;

        public StatusChangeArgs(bool GenerateRoom, bool NewDaldedor, uint NewIndividualMail, uint NewFriend)
        {
            this.GenerateRoomChange = GenerateRoom;
            this.NewDaldedorFromGenerateRoom = NewDaldedor;
            this.NewIndividualMailCount = NewIndividualMail;
            this.NewFriendRequestCount = NewFriend;
        }

        /// <summary>
        /// Write-only and private: the constructor stores the flag through it, but nothing outside
        /// the class can read it back.
        /// </summary>
        private bool GenerateRoomChange
        {
            set
            {
                this._generateRoomChange = value;
            }
        }

        private bool NewDaldedorFromGenerateRoom
        {
            set
            {
                this._newDaldedorFromGenerateRoom = value;
            }
        }

        public uint NewIndividualMailCount { get; private set; }

        public uint NewFriendRequestCount { get; private set; }
    }
}
