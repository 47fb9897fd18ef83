/*
 * A stepper whose Value is a dependency property that binds two-way by default. The up and down
 * buttons add or subtract Change and clamp the result to Maximum or Minimum. Any change of Value,
 * whether it comes from the buttons, from code or from a binding, goes through OnValueChanged,
 * which raises ValueChanged with the old and new values.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// An up/down stepper of a decimal value.
    /// </summary>
    public partial class SpinnerControl : UserControl
    {
        /// <summary>
        /// Default 0, two-way binding by default; WPF calls OnValueChanged only when the new value
        /// differs from the old one, so setting an equal value raises no ValueChanged.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(decimal), typeof(SpinnerControl),
            new FrameworkPropertyMetadata(0m, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public SpinnerControl()
        {
            InitializeComponent();
        }

        /// <summary>Raised after Value changed.</summary>
        public event RoutedPropertyChangedEventHandler<decimal> ValueChanged;

        public decimal Value
        {
            get { return (decimal)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>The step of one click.</summary>
        public decimal Change { get; set; } = 1;

        /// <summary>
        /// Maximum and Minimum apply only to the buttons; a Value set directly or through a binding
        /// is not clamped.
        /// </summary>
        public decimal Maximum { get; set; } = decimal.MaxValue;

        public decimal Minimum { get; set; } = decimal.MinValue;

        private static void OnValueChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            SpinnerControl spinner = (SpinnerControl)sender;
            spinner.ValueChanged?.Invoke(spinner, new RoutedPropertyChangedEventArgs<decimal>((decimal)e.OldValue, (decimal)e.NewValue));
        }

        private void Up_Click(object sender, RoutedEventArgs e)
        {
            // Example: Value 9.5, Change 1, Maximum 10 gives 10; a further click gives 10 again,
            // so no event is raised.
            Value = Math.Min(Maximum, Value + Change);
        }

        private void Down_Click(object sender, RoutedEventArgs e)
        {
            Value = Math.Max(Minimum, Value - Change);
        }
    }
}
