/*
 * Queues string-keyed messages from any thread and runs their registered handlers later, in FIFO
 * order, when DealMessage is called. Call wraps a delegate in the built-in "_call" message. The
 * static map and queue share one lock.
 */
using System.Collections;
using System.Collections.Generic;

public class MessageItem
{
    public string msg;
    public object[] args;
    public MessageItem(string msg, params object[] args)
    {
        this.msg = msg;
        this.args = args;
    }
}

public class MessageCenter
{
    protected static Dictionary<string, MessageFunc> map = new Dictionary<string, MessageFunc>();
    protected static Queue<MessageItem> queue = new Queue<MessageItem>();
    protected static readonly object critical = new object();
    /// <summary>
    /// Declared after map, so map already exists when this constructor registers "_call".
    /// </summary>
    protected static MessageCenter inst = new MessageCenter();

    private static MessageFunc cachedCallHandler;

    private MessageCenter()
    {
        // Expects args as [handler, argument array], the layout Call produces through Post's
        // params.
        Register("_call", (args) =>
        {
            (args[0] as MessageFunc)(args[1] as object[]);
        });
    }
    /// <summary>
    /// 注册消息
    /// </summary>
    /// <param name="msg">消息id</param>
    /// <param name="func">处理消息方法 MessageFunc static public delegate void MessageFunc(object[] args);</param>
    public static void Register(string msg, MessageFunc func)
    {
        lock (critical)
        {
            // Assigning by key replaces any earlier handler for the same id.
            map[msg] = func;
        }
    }
    /// <summary>
    /// 发送消息
    /// </summary>
    /// <param name="msg">消息id</param>
    /// <param name="args">传入参数</param>
    public static void Post(string msg, params object[] args)
    {
        lock (critical)
        {
            queue.Enqueue(new MessageItem(msg, args));
        }
    }
    /// <summary>
    /// 异步调用方法func 参数为args
    /// </summary>
    /// <param name="func"></param>
    /// <param name="args"></param>
    public static void Call(MessageFunc func, params object[] args)
    {
        MessageCenter.Post("_call", func, args);
    }
    /// <summary>
    /// 处理消息
    /// </summary>
    public static void DealMessage()
    {
        // Messages posted by handlers during this loop are also processed before it returns.
        while (queue.Count > 0)
        {
            MessageFunc mf = null;
            MessageItem item = null;
            lock (critical)
            {
                item = queue.Dequeue();
                // Messages with no registered handler are dequeued and dropped.
                map.TryGetValue(item.msg, out mf);
            }
            if (mf != null)
            {
                if (item.args != null)
                {

                    // The handler runs outside the lock, so other threads can Post while it
                    // executes.
                    mf(item.args);
                }
                else
                {
                    mf(new object[] { });
                }
            }
        }
    }
}
