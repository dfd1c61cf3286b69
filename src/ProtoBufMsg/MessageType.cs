/*
 * Kinds of network message: request, notify, response and push. MsgRequest is 0, so an unset field
 * reads as a request.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ProtoBufMsg {
  #region Enums
  /// <summary>
  /// 通讯定义
  /// </summary>
  public enum MessageType {
    [pbr::OriginalName("MSG_REQUEST")] MsgRequest = 0,
    [pbr::OriginalName("MSG_NOTIFY")] MsgNotify = 1,
    [pbr::OriginalName("MSG_RESPONSE")] MsgResponse = 2,
    [pbr::OriginalName("MSG_PUSH")] MsgPush = 3,
  }

  #endregion

}
