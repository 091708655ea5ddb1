/*
 * Drives the client side of the red packet and newcomer-award protocol. The MonoBehaviour
 * singleton initialises NetworkManager once in Init, installs a shared network error handler and
 * stores the server URL. After that, each Update takes one buffered reply, decodes its UTF-8 JSON
 * by message type and routes it to RedPacketHandleMessage, ChipHandleMessage or its own
 * HandleMessage overloads. Callers register callbacks per message path in two dictionaries, one
 * for plain actions and one for actions that take the reply. The handlers fire these callbacks
 * through InvokeListener. The class also supplies the timestamp and MD5 signing helpers that
 * requests use.
 */
using com.bribevex.Activity;
using com.bribevex.Context.Game.RedPacket;
using com.bribevex.Context.UI;
using static com.bribevex.Context.UI.OpenUICommand;
using com.bribevex.SDK.Http;
using com.bribevex.SDK.RedPacket;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace com.bribevex {
	namespace Common
	{
		public class MessageManager : MonoBehaviour
		{
			public static MessageManager Instance;
			public static bool IsInitSuccess = false;
			
			public int errorCode;
			public string PlayerId;
			
			private bool IsInit = false;
			
			private Dictionary<string, Action> msgHandleDic = new Dictionary<string, Action>();
			private Dictionary<string, Action<GCBase>> msgHandleDicPara = new Dictionary<string, Action<GCBase>>();
			public bool IsOpenLog = false;
			// 服务器URL
			public string Url;
			private int _reconnectTimes;
			private string fakerPackName;
			
			void Awake () {																									
				// The first instance to wake keeps the static Instance; later instances leave it
				// unchanged.
				if (Instance != null) return;
				Instance = this;
				
			}

			public void SetIsOpenLog(bool state)
			{
				IsOpenLog = state;
			}

			public string GetFakerPackName()
			{
				// Falls back to the app identifier and caches it until SetFakerPackName replaces
				// it. Setting null or empty makes the next call fall back again.
				if (string.IsNullOrEmpty(fakerPackName))
				{
					fakerPackName = Application.identifier;
				}
				return fakerPackName;
			}

			public void SetFakerPackName(string name)
			{
				fakerPackName = name;
			}
			
			// 初始化
			// @successRedPacketInterval  领取红包 - 成功间隔
			// @failedRedPacketInterval 领取红包 - 失败间隔
			public void Init(RedPacketListener listener = null, float _successRedPacketInterval = 50.0f, float _failedRedPacketInterval = 30.0f)
			{
				//初始化Http组件
				if (IsInit) return;

				  
				print(SingletonMonoBehaviour<UnityMainThreadDispatcher>.Instance.name);

				// IsInit is set right after NetworkManager.Init, so a repeated Init returns early
				// and never adds this error handler a second time.
				NetworkManager.Init();
			    IsInit = true;

				// On a network failure the waiting indicator and raycast block are cleared first.
				// If the red packet model has not initialised and TowerMain is not open, the
				// failure counts as a lost info request. The first such failure resends it at
				// once; from the second on, a message box offers the retry on confirm. Otherwise a
				// positive server error code goes to HandleError, and anything else shows a
				// generic prompt.
				NetworkManager.errorHandlerAction += () =>
				{
					Singleton<UIModel>.Instance.IsShowWaitServerResponse = false;
					Singleton<UIModel>.Instance.UIBlockRaycastShow = false;
					if (!Singleton<RedPacketModel>.Instance.IsInitSuccess && !Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.TowerMain))
					{
						_reconnectTimes++;
						if (_reconnectTimes >= 2)
						{
							Singleton<shell.UIManager>.Instance.ShellMessageBoxUiView.Show("", (bool isConfirm)=>
							{
								if (isConfirm)
								{
									RedPacketHandleMessage.SendGetRedPackInfoMsg();
									Singleton<shell.UIManager>.Instance.ShellMessageBoxUiView.Hide();
								}
							});
						}
						else
						{
							RedPacketHandleMessage.SendGetRedPackInfoMsg();
						}
					}
					else if (NetworkManager.ErrorCode > 0)
					{
						HandleError(NetworkManager.ErrorCode);
					}
					else
					{
						Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("网络连接失败!");
					}
				};
				// Stored in the reply-taking dictionary, so it runs when RedPacketHandleMessage
				// passes the draw reply to InvokeListener. A later AddListener for this path would
				// replace it.
				AddListener(MessageType.RedPackDrawMessage, ReceiveSubResult);
				
				Url = ConfigManager.AppInfoConfig.ServerBaseURL;
				Singleton<RedPacketModel>.Instance.Init(listener, _successRedPacketInterval, _failedRedPacketInterval);
			}
			
			private void ReceiveSubResult(GCBase msg)
			{
				Singleton<RedPacketSignalManager>.Instance.ViewSignalManager.RedPacketReceiveSubResultSignal.Dispatch((GCRedPackDraw) msg);
			}
			
			// 消费协议队列
			void Update()
			{
				// Nothing is consumed before Init. Only one message is taken per frame, so a
				// backlog drains over several frames.
				if (!IsInit) return;
				if (!NetworkManager.HasBufferedMessage()) return;
				
				Message msg = NetworkManager.GetBufferedMessage();
				// Any reply ends the waiting state, before its type is even checked.
				Singleton<UIModel>.Instance.IsShowWaitServerResponse = false;
				Singleton<UIModel>.Instance.UIBlockRaycastShow = false;
				string result = Encoding.UTF8.GetString(msg.Payload);
				if (IsOpenLog)
				{
					LogManager.Log("收到服务器消息->"+msg.Type + result);
				}
				// Messages whose type has no case here are dequeued and then ignored.
				switch (msg.Type)
				{
					case MessageType.RedPackInfoMessage:
						RedPacketHandleMessage.HandleRedPackMessage(JsonUtility.FromJson<GCRedPackInfo>(result));
						break;
					case MessageType.RedPackRandMessage:
						RedPacketHandleMessage.HandleRedPackMessage(JsonUtility.FromJson<GCRedPackRand>(result));
						break;
					case MessageType.RedPackGainMessage:
						RedPacketHandleMessage.HandleRedPackMessage(JsonUtility.FromJson<GCRedPackGain>(result));
						break;
					case MessageType.RedPackDrawMessage:
						RedPacketHandleMessage.HandleRedPackMessage(JsonUtility.FromJson<GCRedPackDraw>(result));
						break;
					case MessageType.RedPackDrawRecordMessage:
						RedPacketHandleMessage.HandleRedPackMessage(JsonUtility.FromJson<GCRedPackDrawRecord>(result));
						break;
					case MessageType.PhoneInitMessage:
						ChipHandleMessage.HandleMessage(JsonUtility.FromJson<GCPhoneInit>(result));
						break;
					case MessageType.PhoneSignMessage:
						ChipHandleMessage.HandleMessage(JsonUtility.FromJson<GCPhoneSign>(result));
						break;
					case MessageType.PhoneDrawMessage:
						ChipHandleMessage.HandleMessage(JsonUtility.FromJson<GCPhoneDraw>(result));
						break;
					case MessageType.NewerAwardMessage:
						GCNewerAward gcNewerAward = JsonUtility.FromJson<GCNewerAward>(result);
						HandleMessage(gcNewerAward);
						break;
					case MessageType.NewerAwardProgressMessage:
						GCNewerAwardProgress gcNewerAwardProgress = JsonUtility.FromJson<GCNewerAwardProgress>(result);
						HandleMessage(gcNewerAwardProgress);
						break;
					case MessageType.NewerAwardRecordMessage:
						GCNewerAwardRecord gcNewerAwardRecord = JsonUtility.FromJson<GCNewerAwardRecord>(result);
						HandleMessage(gcNewerAwardRecord);
						break;
				}
			}
			
			public void SendNewerAwardInitMsg(Action action)
			{
				CGNewerAward cgNewerAward = new CGNewerAward();
				// Registered before sending, so the reply handled in a later Update finds it.
				// HandleMessage(GCNewerAward) removes it after one call.
				AddListener(MessageType.NewerAwardMessage, action);
				cgNewerAward.SendMessage();
			}
			
			public void SendNewerAwardDrawMsg(int taskId, Action action)
			{
				CGNewerAwardProgress cgNewerAwardProgress = new CGNewerAwardProgress(taskId);
				// Replaces any earlier callback for this path. Unlike the info callback, it stays
				// registered after the reply.
				AddListener(MessageType.NewerAwardProgressMessage, action);
				cgNewerAwardProgress.SendMessage();
			}
			
			public void SendNewerAwardRecordMsg()
			{
				CGNewerAwardRecord cgNewerAwardRecord = new CGNewerAwardRecord();
				cgNewerAwardRecord.SendMessage();
			}
			
			private void HandleError(int errorCode)
			{
				// Clears only the plain-action callbacks, so pending newcomer-award callbacks are
				// dropped while reply-taking ones such as ReceiveSubResult remain.
				this.ClearListener ();
				
				// Looks up the text for the error code; an unknown code shows the raw number
				// instead.
				TableTemplateWrongTextDict data = ManagerMediator.DataManager.GetTableData<TableTemplateWrongTextDict>(errorCode);
				if (data == null) {
					Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch($"not exist code:{errorCode}");	
					return;
				}
				Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(data.Content);
			}
			
			[IFix.Core.IDTag(0)]
			private void HandleMessage(GCNewerAward gcNewerAward)
			{
				Singleton<ActivityModel>.Instance.serverActivityData.gcNewerAward = gcNewerAward;
				// No reply object is passed, so only the plain action registered by
				// SendNewerAwardInitMsg runs.
				InvokeListener<GCBase>(MessageType.NewerAwardMessage);
				RemoveListener(MessageType.NewerAwardMessage);
			}
			
			[IFix.Core.IDTag(1)]
			private void HandleMessage(GCNewerAwardProgress gcNewerAwardProgress)
			{
				InvokeListener<GCBase>(MessageType.NewerAwardProgressMessage);
			}
			
			[IFix.Core.IDTag(2)]
			private void HandleMessage(GCNewerAwardRecord gcNewerAwardRecord)
			{
				// The record list is rebuilt from the reply each time, then the record view opens
				// to show it.
				Singleton<ActivityModel>.Instance.serverActivityData.awardRecords.Clear();
				foreach (var record in gcNewerAwardRecord.records)
				{
					Singleton<ActivityModel>.Instance.serverActivityData.awardRecords.Add(new AwardRecord(record.taskId, record.noticeTime));
				}
				Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam() { UIName = UIDefine.Name.NewerAwardRecord });
			}
			
			[IFix.Core.IDTag(0)]
			public void AddListener(string msgPath, Action action)
			{
				// Each path keeps a single action, and adding again replaces the old one.
				if(!msgHandleDic.ContainsKey(msgPath)){
					msgHandleDic.Add(msgPath, action);
					return;
				}
				msgHandleDic[msgPath] = action;
			}
			
			[IFix.Core.IDTag(1)]
			public void AddListener(string msgPath, Action<GCBase> action)
			{
				if(!msgHandleDicPara.ContainsKey(msgPath)){
					msgHandleDicPara.Add(msgPath, action);
					return;
				}
				
				msgHandleDicPara[msgPath] = action;
			}

			public void RemoveListener(string msgPath)
			{
				// Removes the path from both dictionaries; a missing key is ignored.
				if(msgHandleDic.ContainsKey(msgPath)){
					msgHandleDic.Remove(msgPath);
				}
				if(msgHandleDicPara.ContainsKey(msgPath)){
					msgHandleDicPara.Remove(msgPath);
				}
			}
			public void InvokeListener<T>(string msgPath, GCBase cgBase = null) where T: GCBase
			{
			    // The reply-taking action wins when one is registered and a reply is given.
			    // Otherwise the plain action runs; with neither registered, nothing happens.
			    if (msgHandleDicPara.ContainsKey(msgPath) && cgBase != null)
			    {
					msgHandleDicPara[msgPath]((T) cgBase);
			        return;
			    }
                
			    if (msgHandleDic.ContainsKey(msgPath))
                {
                    msgHandleDic[msgPath]?.Invoke();
                }
			}
			
			private void ClearListener()
			{
				msgHandleDic.Clear();
			}
			
			// 已经获取玩家id了吗
			public bool IsConnectServer()
			{
				// True once PlayerId holds any non-null value.
				return PlayerId != null;
			}

			public static long GetTimeStamp()
			{
				// Milliseconds since the Unix epoch in UTC; one second after the epoch gives 1000.
				return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
			}

			/// <summary>
			/// MD5加密
			/// </summary>
			public static string GetMd5Sign(string _str)
			{
				StringBuilder md5Str = new StringBuilder();
				// Hashes the UTF-8 bytes and writes each of the 16 digest bytes as two lowercase
				// hex digits, giving 32 characters; byte 0x0A becomes "0a".
				byte[] data = System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(_str));
				for (int i = 0; i < data.Length; i++)
				{
					md5Str.Append(data[i].ToString("x2"));
				}
				return md5Str.ToString();
			}
		}
	}
}
