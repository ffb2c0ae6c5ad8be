/*
 * Moves continue-watching records for the current account out of the old completionRecord_v3
 * SQLite table and into the local continue-watching service. MigrateData first deletes expired
 * non-linear rows. It then reads this account's rows, rebuilds each asset from its stored XML,
 * saves it through the service and deletes the row. Once no rows of any account remain, it drops
 * the table. The factory exposes the registered store keys, of which there is one, "v3".
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Phoenix.Core.Services;

using Phoenix.Core.Authentication;
using Phoenix.Core.Services.Analytics;
using Phoenix.Core.Services.Migration;
using Phoenix.Core.Security;

namespace Phoenix.Core.Services.History.Migration
{
	public class PhxLocalContinueWatchingStoreFactory : BaseRegistry<string, IPhxMigrateStore>
	{
		public List<string> Stores { get; private set; }

		public PhxLocalContinueWatchingStoreFactory()
		{
			Register<PhxLocalContinueWatchingStoreV3>("v3");
			// ToList takes a copy of the keys at construction, so anything registered later is not
			// listed.
			Stores = Registry.Keys.ToList();
		}
	}

	public class PhxLocalContinueWatchingStoreV3 : IPhxMigrateStore
	{
		private const string TABLE_NAME = "completionRecord_v3";

		private readonly IPhxAuthenticationSession _authSession;
		private readonly IMD5Hasher _hasher;
		private readonly ILocalContinueWatchingService _continueWatchingService;
		private readonly AsyncLock _dbLock;

		public PhxLocalContinueWatchingStoreV3(IPhxAuthenticationSession authSession, IMD5Hasher hasher, ILocalContinueWatchingService continueWatchingService)
		{
			_authSession = authSession;
			_hasher = hasher;
			_continueWatchingService = continueWatchingService;
			_dbLock = new AsyncLock();
		}

		/// <summary>
		/// Each call opens a new connection on the watch list database file. _dbLock is therefore
		/// the only thing that orders work between calls on one instance.
		/// </summary>
		SQLiteAsyncConnection GetConnection()
		{
			return new SQLiteAsyncConnection(StorageUtils.GetWatchListDatabase().FilePath, true);
		}
		private async Task<bool> ClearExpiredAssets()
		{
			SQLiteAsyncConnection conn = GetConnection();
			// SQLite holds booleans as integers, so the caller binds 0 for isLinear. Linear rows
			// are never removed here.
			string qry = "DELETE FROM {0} WHERE isLinear=? AND expiryEpochInt < ?".Escape(
					TABLE_NAME);
			// This uses the same unit as ExpiryInt, seconds since the epoch. A row with ExpiryInt
			// 1000 is deleted once nowSeconds reaches 1000.5.
			double nowSeconds = (DateTime.UtcNow - DateTimeExtensions.Epoch()).TotalSeconds;

			using (await _dbLock.LockAsync())
			{
				// This is true even when no rows were deleted. MigrateData ignores the result.
				return await conn.ExecuteAsync(qry, 0, nowSeconds) >= 0;
			}
		}

		public async Task MigrateData()
		{
			SQLiteAsyncConnection conn = GetConnection();
			{
				// When the table does not exist, the column list is empty, so the migration does
				// nothing.
				if ((await conn.GetTableInfoAsync(TABLE_NAME))?.Count > 0)
				{
					// ClearExpiredAssets takes _dbLock on its own, so it is called before the lock
					// below is acquired.
					await ClearExpiredAssets();

					using (await _dbLock.LockAsync())
					{
						string qry = "SELECT * FROM {0} WHERE accountId=?".Escape(TABLE_NAME);
						// The accountId column holds the hashed account ID, so only the signed-in
						// account's rows are migrated. Other accounts' rows stay in the table.
						List<CompletionRecordV3> records = await conn.QueryAsync<CompletionRecordV3>(qry, _hasher.ToHashedHexString(_authSession.AccountID));
						foreach (CompletionRecordV3 record in records)
						{
							// If parsing or saving throws, the loop stops. Rows already handled
							// stay deleted, and the rest remain for a later run.
							System.Xml.Linq.XElement xml = System.Xml.Linq.XElement.Parse(record.RawAsset);
							AssetBase asset = (AssetBase)new AssetBase().Convert(xml, typeof(AssetBase), null, null);

							// Persist the item to the new store
							await ((IContinueWatchingService)_continueWatchingService).UpdateCompletionAsync(asset, asset.Completion, false, false);

							// This item has been successfully migrated, delete it from the old store
							await conn.DeleteAsync(record);
						}

						qry = "SELECT * FROM {0}".Escape(TABLE_NAME);
						records = await conn.QueryAsync<CompletionRecordV3>(qry);
						// Rows left by other accounts keep the table alive.
						if (records.Count == 0)
						{
							await conn.DropTableAsync<CompletionRecordV3>();
						}
					}
				}
			}
		}

		[Table(TABLE_NAME)]
		class CompletionRecordV3
		{
			private string _id;

			[PrimaryKey]
			[Column("pk_id")]
			public string Id
			{
				// When no key is stored, it is built from the two IDs, for example "abc:123".
				// DeleteAsync relies on this primary key.
				get { if (_id == null) { _id = AccountId + ":" + AssetId; } return _id; }
				set { _id = value; }
			}

			[Column("accountId")]
			public string AccountId { get; set; }

			[Column("assetId")]
			public string AssetId { get; set; }

			[Column("showId")]
			public string ShowId { get; set; }

			[Column("title")]
			public string Title { get; set; }

			[Column("imageSource")]
			public int ImageSource { get; set; }

			[Column("imageUrl")]
			public string ImageUrl { get; set; }

			[Column("channelCode")]
			public string ChannelCode { get; set; }

			[Column("channelId")]
			public string ChannelId { get; set; }

			[Column("episodeNumber")]
			public int EpisodeNumber { get; set; }

			[Column("seasonNumber")]
			public int SeasonNumber { get; set; }

			[Column("freeAsset")]
			public AssetFreeState FreeAsset { get; set; }

			[Column("rating")]
			public string Rating { get; set; }

			[Column("contentType")]
			public PhxContentItemType ContentType { get; set; }

			[Column("isLinear")]
			public bool IsLinear { get; set; }

			[Column("completion")]
			public double Completion { get; set; }

			[Column("expiryEpochInt")]
			public double ExpiryInt { get; set; }

			[Ignore]
			public DateTime ExpiresAt
			{
				get { return DateTimeExtensions.Epoch().AddSeconds(ExpiryInt); }
				// ToUniversalTime is called first, so local times are stored as UTC seconds.
				set { ExpiryInt = (value.ToUniversalTime() - DateTimeExtensions.Epoch()).TotalSeconds; }
			}

			[Column("lastModifiedSinceEpoch")]
			public double LastModifiedSecondsSinceEpoch { get; set; }

			[Column("duration")]
			public int Duration { get; set; }

			[Column("backingAsset")]
			public string RawAsset { get; set; }

			[Ignore]
			public DateTime LastModified
			{
				get { return DateTimeExtensions.Epoch().AddSeconds(LastModifiedSecondsSinceEpoch); }
				set { LastModifiedSecondsSinceEpoch = (value.ToUniversalTime() - DateTimeExtensions.Epoch()).TotalSeconds; }
			}

			public override string ToString()
			{
				return string.Format("[CompletionRecord: Id={0}, AccountId={1}, AssetId={2}, Title={3}, ChannelCode={4}, ChannelId={5}, EpisodeNumber={6}, SeasonNumber={7}, Rating={8}, ContentType={9}, IsLinear={10}, Completion={11}, LastModified={12}, Duration={13}, ExpiresAt={14}]", Id, AccountId, AssetId, Title, ChannelCode, ChannelId, EpisodeNumber, SeasonNumber, Rating, ContentType, IsLinear, Completion, LastModified, Duration, ExpiresAt);
			}
		}
	}
}
