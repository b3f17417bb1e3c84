/*
 * Base view model that lets derived models announce two events, changes confirmed and a request to
 * refresh data, and lets listeners subscribe to both through WPF weak event managers so the model
 * does not hold strong references to them. AddListener and RemoveListener register one
 * IWeakEventListener with both nested managers at once. Each manager creates its single instance
 * lazily, attaches to the model's event when WPF calls StartListening, and forwards each raised
 * event through DeliverEvent to the registered listeners. Derived classes fire the events only
 * through the protected Raise methods.
 */
using System;
using System.Linq.Expressions;
using System.Windows;

using LANBEREL.Utility.MVVM;

namespace LANBEREL.WpfFormEngine.ExecutionForms.Models
{
  /// <summary>
  /// вьюмодель для контролей с кнопкой потверждения изменений
  /// </summary>
  public abstract class ConfirmChangesModel : BaseViewModel, IConfirmChanges
  {
    /// <summary>
    /// данные подтверждены
    /// </summary>
    public event EventHandler ChangesConfirmedEvent;

    /// <summary>
    /// Stores the value and raises PropertyChanged for the property the expression reads, as in
    /// SetProperty(ref _name, value, () => Name); returns whether the value changed.
    /// </summary>
    protected bool SetProperty<T>(ref T storage, T value, Expression<Func<T>> propertyExpression)
    {
      // Works only when the lambda body is a plain member access such as () => Name; any other
      // body shape fails the cast with InvalidCastException before the name-based overload is
      // called.
      return SetProperty(ref storage, value, ((MemberExpression)propertyExpression.Body).Member.Name);
    }

    /// <summary>
    /// запрос на актуализацию данных
    /// </summary>
    public event EventHandler ActualizeDataRequestEvent;

    public void AddListener(IWeakEventListener listener)
    {
      // One listener is registered for both events, so its ReceiveWeakEvent must check the manager
      // type to tell a confirmation from a refresh request.
      ChangesConfirmedEventManager.AddListener(this, listener);
      ActualizeDataRequestEventManager.AddListener(this, listener);
    }

    public void RemoveListener(IWeakEventListener listener)
    {
      // Removes the listener from both managers, mirroring AddListener.
      ChangesConfirmedEventManager.RemoveListener(this, listener);
      ActualizeDataRequestEventManager.RemoveListener(this, listener);
    }


    /// <summary>
    /// Инициировать событие подтверждения изменений
    /// </summary>
    protected void RaiseChangesConfirmedEvent()
    {
      // The event is null when nothing has subscribed, including the weak managers, so raising is
      // skipped.
      if (ChangesConfirmedEvent != null)
      {
        ChangesConfirmedEvent(this, new EventArgs());
      }
    }

    /// <summary>
    /// Инициировать событие запроса на актуализацию данных
    /// требуется только при необходимости протащить событие на родительских ViewModel-ях
    /// как напр. для инвентаризции
    /// </summary>
    protected void RaiseActualizeDataRequestEvent()
    {
      // Same null guard as the confirmation event.
      if (ActualizeDataRequestEvent != null)
      {
        ActualizeDataRequestEvent(this, new EventArgs());
      }
    }

    #region Weak подписка

    /// <summary>
    /// Weak event manager for ChangesConfirmedEvent; it subscribes to the model itself and fans the
    /// event out to weak listeners.
    /// </summary>
    internal class ChangesConfirmedEventManager : WeakEventManager
    {
      private ChangesConfirmedEventManager()
      {
      }

      /// <summary>
      /// This is the handler attached to the model's event; DeliverEvent passes the call on to the
      /// listeners registered for that sender.
      /// </summary>
      private void EventHandler(object sender, EventArgs e)
      {
        DeliverEvent(sender, e);
      }

      public static ChangesConfirmedEventManager CurrentManager
      {
        get
        {
          var manager_type = typeof(ChangesConfirmedEventManager);
          // The manager is created on first access and registered with SetCurrentManager, so later
          // calls reuse the same instance.
          var manager = (ChangesConfirmedEventManager)GetCurrentManager(manager_type);
          if (manager == null)
          {
            manager = new ChangesConfirmedEventManager();
            SetCurrentManager(manager_type, manager);
          }
          return manager;
        }
      }

      /// <summary>
      /// The cast is safe only because the public AddListener accepts ConfirmChangesModel sources
      /// only.
      /// </summary>
      protected override void StartListening(object source)
      {
        ((ConfirmChangesModel)source).ChangesConfirmedEvent += EventHandler;
      }

      protected override void StopListening(object source)
      {
        ((ConfirmChangesModel)source).ChangesConfirmedEvent -= EventHandler;
      }

      public static void AddListener(ConfirmChangesModel source, IWeakEventListener listener)
      {
        CurrentManager.ProtectedAddListener(source, listener);
      }

      public static void RemoveListener(ConfirmChangesModel source, IWeakEventListener listener)
      {
        CurrentManager.ProtectedRemoveListener(source, listener);
      }
    }



    /// <summary>
    /// Same pattern as ChangesConfirmedEventManager, bound to ActualizeDataRequestEvent instead.
    /// </summary>
    internal class ActualizeDataRequestEventManager : WeakEventManager
    {
      private ActualizeDataRequestEventManager()
      {
      }

      private void EventHandler(object sender, EventArgs e)
      {
        DeliverEvent(sender, e);
      }

      public static ActualizeDataRequestEventManager CurrentManager
      {
        get
        {
          var manager_type = typeof(ActualizeDataRequestEventManager);
          var manager = (ActualizeDataRequestEventManager)GetCurrentManager(manager_type);
          if (manager == null)
          {
            manager = new ActualizeDataRequestEventManager();
            SetCurrentManager(manager_type, manager);
          }
          return manager;
        }
      }

      protected override void StartListening(object source)
      {
        ((ConfirmChangesModel)source).ActualizeDataRequestEvent += EventHandler;
      }

      protected override void StopListening(object source)
      {
        ((ConfirmChangesModel)source).ActualizeDataRequestEvent -= EventHandler;
      }

      public static void AddListener(ConfirmChangesModel source, IWeakEventListener listener)
      {
        CurrentManager.ProtectedAddListener(source, listener);
      }

      public static void RemoveListener(ConfirmChangesModel source, IWeakEventListener listener)
      {
        CurrentManager.ProtectedRemoveListener(source, listener);
      }

      #endregion
    }
  }
}
