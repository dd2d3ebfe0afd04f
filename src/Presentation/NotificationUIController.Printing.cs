/*
 * Shows printed notifications as list elements, grouping the ones added since the previous update
 * into a chunk that shares one countdown. PrintedHandler first tries to merge a stack-preventing
 * notification into a shown or queued one of the same type; otherwise Print adds an element, or
 * queues the notification once the cap is reached. OnUpdate ticks the chunks and builds new ones.
 * An expired chunk fades out as a group, its elements are destroyed, and queued notifications fill
 * the freed slots.
 */
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.UI.Logic;
using ElleLia.VF.Notification.Logic;
using DG.Tweening;
using UnityEngine;

namespace ElleLia.VF.Notification.Presentation
{
	public partial class NotificationUIController : PanelController
	{
		private class Chunk
		{
			public float Timer;
			public RectTransform[] Elements;
		}

		public override void ActivationLogic()
		{
			base.ActivationLogic();
			_notificationManager.OnPrinted += PrintedHandler;
		}

		public override void DeactivationLogic()
		{
			base.DeactivationLogic();
			_notificationManager.OnPrinted -= PrintedHandler;
		}

		public override void OnUpdate()
		{
			if (_list.RuntimeElements.Count <= 0) return;
			TickChunks();
			if (_chunkCreationFlag) HandleChunkCreation();
		}

		private void TickChunks()
		{
			var deltaTime = Time.deltaTime;
			// Taken before any chunk is removed and used later as the refill target: with 5 shown,
			// a chunk of 2 that expires leaves 3, so up to 2 queued notifications get printed.
			var elementsCount = _list.RuntimeElements.Count;
			// Iterates over a copy so that chunks can be removed from the list inside the loop.
			foreach (var chunk in _chunks.ToList())
			{
				chunk.Timer -= deltaTime;
				if (chunk.Timer <= 0f)
				{
					// Leaves the list now so that its fade starts once.
					_chunks.Remove(chunk);
					FadeOutBeforeRemovingChunk(chunk, elementsCount);
				}
			}
		}

		private void PrintedHandler(INotification p_notification)
		{
			if (p_notification.PreventStack)
			{
				if (TryMergeNotification(p_notification))
				{
					return;
				}
			}

			Print(p_notification);
		}

		private void Print(INotification p_notification)
		{
			// A queued notification is printed only after an expired chunk has been destroyed.
			if (_list.RuntimeElements.Count >= _data.MaxNotificationsCount)
			{
				_queue.Enqueue(p_notification);
				return;
			}

			var element = _list.AddRuntimeElement();
			var item = element.GetComponent<NotificationItem>();
			// The flag and the collected element are turned into a chunk on the next OnUpdate, so
			// everything printed before then shares one timer.
			_chunkCreationFlag = true;
			_chunkCreationData.Add(element);
			item.SetNotification(p_notification, _data, _localizationManager);
			TweenElement(item);
		}

		private bool TryMergeNotification(INotification p_notification)
		{
			var currentType = p_notification.GetType();
			var list = new List<INotification>(64);
			foreach (var element in _list.RuntimeElements)
			{
				if (!element.TryGetComponent<NotificationItem>(out var item))
				{
					continue;
				}

				list.Add(item.CurrentNotification);
			}

			// Shown notifications are checked before queued ones, and the first same-type
			// stack-preventing one that accepts the merge ends the search.
			list.AddRange(_queue);
			foreach (var notification in list)
			{
				if (!notification.PreventStack)
				{
					continue;
				}

				if (notification.GetType() != currentType)
				{
					continue;
				}

				if (notification.MergeWithOther(p_notification))
				{
					return true;
				}
			}

			return false;
		}

		private void TweenElement(NotificationItem p_notificationItem)
		{
			p_notificationItem.CanvasGroup.alpha = 0f;
			p_notificationItem.CanvasGroup.DOFade(1f, 0.3f);
		}

		private void FadeOutBeforeRemovingChunk(Chunk p_chunk, int p_elementsCount)
		{
			var sequence = DOTween.Sequence();
			foreach (var element in p_chunk.Elements)
			{
				var tween = element.GetComponent<NotificationItem>().CanvasGroup.DOFade(0f, 0.3f);
				sequence.Join(tween);
			}

			sequence.OnComplete(() =>
			{
				RemoveChunkAndPrintNextOneIfAvailable(p_chunk, p_elementsCount);
			});
		}

		private void RemoveChunkAndPrintNextOneIfAvailable(Chunk p_chunk, int p_elementsCount)
		{
			foreach (var element in p_chunk.Elements)
			{
				_list.DestroyRuntimeElement(element);
			}

			if (_queue.Count <= 0) return;
			var countToAdd = p_elementsCount - _list.RuntimeElements.Count;
			for (int i = 0; i < countToAdd && _queue.Count > 0; i++)
			{
				var notification = _queue.Dequeue();
				// Print can queue the notification again if the list has reached its cap.
				Print(notification);
			}
		}

		private void HandleChunkCreation()
		{
			_chunkCreationFlag = false;
			var chunk = new Chunk
			{
				Timer = _data.DestroyNotificationTime,
				Elements = _chunkCreationData.ToArray(),
			};
			// ToArray copies the collected elements, so the Clear that follows does not empty this
			// chunk.
			_chunks.Add(chunk);
			_chunkCreationData.Clear();
		}
	}
}
