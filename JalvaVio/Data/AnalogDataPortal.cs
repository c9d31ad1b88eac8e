/*
 * Holds queued two-dimensional sample blocks and publishes them on a timer. Start runs a
 * background loop that calls PublishData every PublishIntervalTime milliseconds (50 by default).
 * Each call takes only the newest queued block, drops the older ones, raises DataPublished, and
 * then runs the OnAfterPublishData hook that derived portals override. CancelPublishFn can skip a
 * cycle and leave the queue untouched. Stop ends the loop by clearing the running flag and
 * cancelling the token.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using JalvaVio.UI.DataVisualizer;

namespace JalvaVio.Data
{
    public class AnalogDataPortal
    {
        private List<string> _subscribers = new List<string>();
        public List<Tuple<string, string>> Channels
        {
            get => _channels;
            set { _channels = value; }
        }

        List<Tuple<string, string>> _channels = new List<Tuple<string, string>>();

        /// <summary>
        /// A ConcurrentQueue lets other threads enqueue blocks while the publishing loop drains it.
        /// Assigning a new queue means blocks left in the old one are never published.
        /// </summary>
        public ConcurrentQueue<double[,]> DataQueue
        {
            get => _dataQueue;
            set { _dataQueue = value; }
        }

        ConcurrentQueue<double[,]> _dataQueue = new ConcurrentQueue<double[,]>();

        public double SampleRate
        {
            get => _sampleRate;
            set { _sampleRate = value; }
        }

        List<string> _finishedSubscribers;
        bool _isRunning;
        double _sampleRate;
        /// <summary>
        /// Read again on every loop pass, so a new value takes effect from the next delay onward.
        /// </summary>
        int _publishIntervalTime = 50;

        public int PublishIntervalTime
        {
            set => _publishIntervalTime = value;
        }

        public void Start()
        {
            // Each Start creates a fresh token source, so a portal can be started again after
            // Stop.
            _cancellationTokenSource = new System.Threading.CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;

            _isRunning = true;
            _publishingTask = Task.Run(async () =>
            {
                while (!_cancellationToken.IsCancellationRequested && _isRunning)
                {
                    PublishData();
                    // Checking again after publishing lets a cancellation that arrived during
                    // PublishData end the loop without one more delay.
                    if (_cancellationToken.IsCancellationRequested) break;

                    await Task.Delay(_publishIntervalTime);
                }
            });
        }

        public void Stop()
        {
            // Task.Delay in the loop does not receive the token, so the loop can finish its
            // current wait before it sees the flag or the cancellation.
            _isRunning = false;
            // Before Start has run the token source is null and there is nothing to cancel.
            _cancellationTokenSource?.Cancel();
        }

        /// <summary>
        /// Drains the queue and keeps only the newest block, or returns null when the queue is
        /// empty. Example: for [A, B, C], TryPeek sees A, the loop dequeues A, B and C, and C is
        /// returned with the queue left empty.
        /// </summary>
        public double[,] PopLatestData()
        {
            if (_dataQueue.Count == 0)
            {
                return null;
            }
            double[,] latestData;
            // TryPeek returns the oldest queued block; the loop then empties the whole queue and keeps the newest.
            if (_dataQueue.TryPeek(out latestData))  // 获取第一个数据，但不出队
            {
                // 继续读出剩下的所有数据, AO虚拟板卡，产生数据有时不用这段代码居然会报错
                double[,] dequeuedData;
                // A block enqueued by another thread while this loop runs is also dequeued, and it
                // becomes the result if it is the last one taken.
                while (_dataQueue.TryDequeue(out dequeuedData))
                {
                    // 确保所有数据都被读出，并保留最后出队的（最新）数据
                    latestData = dequeuedData;
                }
            }

            return latestData;  // 返回最近的数据
        }
        // 获取订阅者列表（用于判断是否需要发布数据）
        public List<string> Subscribers => _subscribers;
        // 事件：数据发布完成
        public event EventHandler<PublishDataEventArgs> DataPublished;

        private System.Threading.CancellationTokenSource _cancellationTokenSource;
        private System.Threading.CancellationToken _cancellationToken;
        private Task _publishingTask;
        private Func<bool> _cancelPublishFn;

        /// <summary>
        /// 正式发布数据（给发布数据默认调用）
        /// </summary>
        public async Task PublishData()
        {
            // 数据队列为空则返回
            if (_dataQueue.Count == 0)
                return;

            // _cancelPublishFn  作用：判断是否取消发布数据----》该需求在AO的时候使用到，为了保证主动出数的缓冲区的数据先写入板卡，而不被覆盖，所以选择取消发布数据。
            if (_cancelPublishFn != null)
            {
                // When the function returns true, publishing stops before PopLatestData, so the
                // queued blocks stay for a later cycle.
                if (_cancelPublishFn.Invoke())
                {
                    return;
                }
            }

            PublishDataEventArgs args = new PublishDataEventArgs();
            // Data can still be null if another reader emptied the queue after the count check
            // above.
            args.Data = PopLatestData();

            if (_finishedSubscribers != null)
                _finishedSubscribers.Clear();

            if (DataPublished != null)
            {
                // The handlers run on a thread-pool thread and are awaited, so OnAfterPublishData
                // starts only after every DataPublished handler has returned.
                await Task.Run(() =>
                {
                    // 触发事件，通知所有订阅者
                    DataPublished.Invoke(this, args);
                });
            }

            // The hook runs on a separate task that is not awaited, so PublishData completes
            // without waiting for it.
            Task.Run(async () =>
            {
                // 事件执行完毕后调用 OnAfterPublishData 方法
                OnAfterPublishData(this, args);
            });
        }

        /// <summary>
        /// 设置发布数据是否需要取消发布
        /// </summary>
        public Func<bool> CancelPublishFn
        {
            get { return _cancelPublishFn; }
            set { _cancelPublishFn = value; }
        }
        /// <summary>
        /// 订阅方完成数据处理
        /// </summary>
        /// <param name="subscriberID"></param>
        public void Finish(string subscriberID)
        {
        }

        /// <summary>
        /// 数据发布后额外执行的操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected virtual void OnAfterPublishData(object sender, PublishDataEventArgs args) { }

        #region 订阅管理
        /// <summary>
        /// 添加订阅者
        /// </summary>
        /// <param name="subscriberID"></param>
        public void Subscribe(string subscriberID)
        {
            // Duplicate IDs are ignored, so each ID appears at most once in the list.
            if (!_subscribers.Contains(subscriberID))
            {
                _subscribers.Add(subscriberID);
            }
        }
        /// <summary>
        /// 移除订阅者
        /// </summary>
        /// <param name="subscriberID"></param>
        public void Unsubscribe(string subscriberID)
        {
            // Unsubscribing an unknown ID does nothing.
            if (_subscribers.Contains(subscriberID))
            {
                _subscribers.Remove(subscriberID);
            }
        }
        #endregion
    }
}
