/*
 * ICommand that hands each Execute parameter to the given delegate; CanExecute is always true and
 * CanExecuteChanged subscriptions are discarded, so the event never fires.
 */
using System;
using System.Windows.Input;

namespace ZwGeoCmdsUI.Utility
{
	public class BaseCommand : ICommand
	{
		private readonly Action<object> _execute;

		public BaseCommand(Action<object> execute)
		{
			_execute = execute;
		}

		public event EventHandler CanExecuteChanged
		{
			add { }
			remove { }
		}

		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{
			_execute(parameter);
		}
	}
}
