/*
 * A pooled list item type adding nothing to its generic base.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
namespace SilverMessage
{
    public class MessageUnderLine : Common.SimplePool.PoolItemListRectCached<MessageUnderLine>
    {
    }
}
