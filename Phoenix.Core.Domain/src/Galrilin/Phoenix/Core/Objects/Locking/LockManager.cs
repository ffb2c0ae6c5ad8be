/*
 * Guards one object with a password lock. Lock stores an owner and a salted, iterated password
 * hash. UnLock verifies a password and then clears the owner, hash and salt. VerifyPassword only
 * checks. Each change or refusal is published through one shared event aggregator and marks the
 * object modified unless the action is UnChanged.
 */
using System;
using Quavevel.Core.Interface;
using Microsoft.Practices.ServiceLocation;
using Galrilin.Phoenix.Core.Objects.Locking.Events;
using Galrilin.Phoenix.Core.Objects.Locking.Exceptions;
using Galrilin.Phoenix.Core.Utils.Security.Cryptography;

namespace Galrilin.Phoenix.Core.Objects.Locking
{
	[Serializable]
	public class LockManager : IDisposable 
	{
		private enum EventType
		{
			Message,
			ChangeNotice,
			ErrorNotice
		}

		#region Fields

		[NonSerialized]
		static readonly IEventAggregator _eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();

		private byte[] _pepper;
		private byte[] _salt;
		private const int _iterations = 1024;
		private IObject _iobject;
		private string _owner = string.Empty;

		#endregion

		#region Constructor/Destructor

		public LockManager(IObject iobject)
		{
			_iobject = iobject;
		}

		public void Dispose()
		{
		}

		#endregion

		#region Properties

		public IObject IObject
		{
			get { return _iobject; }
			set { _iobject = (value); }
		}

		public bool IsLocked
		{
			// True only when the stored hash has at least one byte; unlocking stores an empty
			// string, which decodes to zero bytes.
			get { return HashedPassword?.Trim().Length > 0; }
		}

		private string HashedPassword
		{
			get { return _pepper is null ? string.Empty : Convert.ToBase64String(_pepper); }
			set { _pepper = value is null ? null : Convert.FromBase64String(value); }
		}

		public string LockOwner
		{
			get { return _owner; }
			private set { _owner = value; }
		}

		private string Salt
		{
			get
			{
				if (_salt?.Length > 0)
					return Convert.ToBase64String(_salt);
				// When no salt is held, reading Salt creates one and keeps it, so the hash made in
				// Lock is tied to that salt.
				_salt = Hash.CreateSalt(0);
				return Convert.ToBase64String(_salt);
			}
			set { _salt = string.IsNullOrEmpty(value) ? null : Convert.FromBase64String(value); }
		}

		#endregion

		#region Public Methods

		public bool Lock(string password, string owner)
		{
			if (IsLocked)
			{
				var cantCaption = "This object is already locked by " + LockOwner;
				NotifyLockEventListeners(EventType.ErrorNotice, LockAction.Locked, cantCaption);
				// The refusal is published before the throw, so Lock either throws or returns
				// true.
				throw new LockException(cantCaption);	
			}

			LockOwner = owner;
			HashedPassword = Hash.CreateHash(password, Salt, _iterations);
			NotifyLockEventListeners(EventType.ChangeNotice, LockAction.Locked, string.Empty);
			
			return true;
		}

		public bool UnLock(string password)
		{
			if (!IsLocked)
			{
				NotifyLockEventListeners(EventType.Message, LockAction.UnChanged, "The object is already unlocked.");
				// This is not an error: it reports UnChanged, which leaves Modified alone.
				return true;
			}

			if (!VerifyPassword(password))
			{
				const string cantCaption = "The attempted password is not correct.";
				NotifyLockEventListeners(EventType.ErrorNotice, LockAction.Unlocked, cantCaption);
				throw new UnlockException(cantCaption);
			}

			UnLockVerified();
			
			return true;
		}
		#endregion

		internal void UnLockVerified()
		{
			LockOwner = string.Empty;
			HashedPassword = string.Empty;
			// An empty string clears the salt to null, so the next Lock creates a new one.
			Salt = string.Empty;
			NotifyLockEventListeners(EventType.ChangeNotice, LockAction.Unlocked, "Unlocked Successfully");
		}

		public bool VerifyPassword(string password)
		{
			if (!IsLocked)
				return false;

			// With a salt, the password is rehashed with it and the same iteration count, then
			// compared to the stored hash.
			if (_salt is object && _salt.Length > 0)
				return Hash.AreEqual(password, HashedPassword, Salt, _iterations);

			// Without a salt, the stored bytes are read as UTF-8 text and compared with the
			// two-argument overload; a FormatException counts as a mismatch.
			if (!(_pepper is null || _pepper.Length == 0))
			{
				var pepper = System.Text.Encoding.UTF8.GetString(_pepper)?.Trim();
				if (!string.IsNullOrWhiteSpace(pepper))
					try
					{
						return Hash.AreEqual(password, pepper);
					}
					catch (FormatException)
					{
					}
			}
			return false;
		}

		private void NotifyLockEventListeners(EventType eventType, LockAction action, string message = "")
		{
			// Refused attempts set Modified too; only UnChanged skips it.
			if (_iobject is object && action != LockAction.UnChanged)
				_iobject.Modified = true;

			switch (eventType)
			{
				case EventType.ChangeNotice:
					_eventAggregator?.Raise(new LockChangeEvent(action, message, _iobject));
					break;
				case EventType.ErrorNotice:
					_eventAggregator?.Raise(new LockErrorEvent(action, message, _iobject));
					break;
				default:
					_eventAggregator?.Raise(new LockMessageEvent(action, message, _iobject));
					break;
			}
		}
	}
}
