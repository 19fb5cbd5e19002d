using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Microsoft.Xaml.Behaviors;
using NeverTranslateNS;

namespace WPFSharedFiles.Shortcuts
{
    /// <summary>
    /// Splits UnformattedString at single-character placeholders such as "{0}" and renders each
    /// placeholder as a coloured Run taken from the matching argument and brush.
    /// </summary>
    public class TextBlockColorFormattedStringBehavior : Behavior<TextBlock>
    {
        /// <summary>
        /// Matches exactly one character between braces, so "{10}" is not a placeholder and stays
        /// literal text. The capturing group keeps the placeholders in Regex.Split's output.
        /// </summary>
        private static readonly string _formatRegex = "(\\{.})".NeverTranslate();

        /// <summary>
        /// Each behaviour gets its own arguments collection, since the metadata's default is one
        /// instance shared by all of them.
        /// </summary>
        public TextBlockColorFormattedStringBehavior()
        {
            StringFormatArguments = new ObservableCollection<string>();
        }

        #region UnformattedString

        public static readonly DependencyProperty UnformattedStringProperty =
         DependencyProperty.Register("UnformattedString", typeof(string), typeof(TextBlockColorFormattedStringBehavior),
             new PropertyMetadata(string.Empty, OnUnformattedStringChanged));

        /// <summary>
        /// This is the string to be formatted.  It must have one or more instance of
        /// Regex("{\d}").  The digit will be used as an index for the StringFormatArguments collection.
        /// StringFormatArguments[digit] will be applied to replace the format string with the correct color.
        /// </summary>
        public string UnformattedString
        {
            get => (string)GetValue(UnformattedStringProperty);

            set => SetValue(UnformattedStringProperty, value);
        }

        private static void OnUnformattedStringChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ((TextBlockColorFormattedStringBehavior)sender).OnUnformattedStringChanged();
        }

        private void OnUnformattedStringChanged()
        {
            FillTextBlockWithFormattedInlines();
        }
        #endregion UnformattedString

        #region StringFormatArguments

        public static readonly DependencyProperty StringFormatArgumentsProperty =
            DependencyProperty.Register("StringFormatArguments", typeof(ObservableCollection<string>), typeof(TextBlockColorFormattedStringBehavior),
                new PropertyMetadata(new ObservableCollection<string>(), OnStringFormatArgumentsChanged));

        public ObservableCollection<string> StringFormatArguments
        {
            get => (ObservableCollection<string>)GetValue(StringFormatArgumentsProperty);

            set => SetValue(StringFormatArgumentsProperty, value);
        }

        private static void OnStringFormatArgumentsChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var behavior = (TextBlockColorFormattedStringBehavior)sender;
            behavior.MoveCollectionChangedHandler(e);
            behavior.OnStringFormatArgumentsChanged();
        }

        private void OnStringFormatArgumentsChanged()
        {
            FillTextBlockWithFormattedInlines();
        }
        #endregion StringFormatArguments

        #region StringFormatColors

        public static readonly DependencyProperty StringFormatColorsProperty =
            DependencyProperty.Register("StringFormatColors", typeof(ObservableCollection<Brush>), typeof(TextBlockColorFormattedStringBehavior),
                new PropertyMetadata(null, OnStringFormatColorsChanged));

        public ObservableCollection<Brush> StringFormatColors
        {
            get => (ObservableCollection<Brush>)GetValue(StringFormatColorsProperty);

            set => SetValue(StringFormatColorsProperty, value);
        }

        private static void OnStringFormatColorsChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var behavior = (TextBlockColorFormattedStringBehavior)sender;
            behavior.MoveCollectionChangedHandler(e);
            behavior.OnStringFormatColorsChanged();
        }

        private void OnStringFormatColorsChanged()
        {
            FillTextBlockWithFormattedInlines();
        }
        #endregion StringFormatColors

        /// <summary>
        /// Handlers are moved when the property changes, so a collection set through XAML or a
        /// binding refreshes on in-place changes too.
        /// </summary>
        private void MoveCollectionChangedHandler(DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= FormatCollectionChangedHandler;
            }

            if (e.NewValue is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += FormatCollectionChangedHandler;
            }
        }

        /// <summary>
        /// An argument and its brush are added one after the other, so the text is refilled only
        /// once both collections are in step again.
        /// </summary>
        private void FormatCollectionChangedHandler(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            if (StringFormatArguments?.Count == StringFormatColors?.Count)
            {
                FillTextBlockWithFormattedInlines();
            }
        }

        private void FillTextBlockWithFormattedInlines()
        {
            if (AssociatedObject == null || StringFormatArguments == null || StringFormatColors == null 
                || UnformattedString == null)
            {
                return;
            }

            // Every argument needs a brush at the same index. Collections set with unequal counts
            // throw rather than render partially; in-place edits wait until the counts match.
            if (StringFormatArguments.Count != StringFormatColors.Count)
                throw new CollectionsOutOfSyncException();

            AssociatedObject.Inlines.Clear();

            ReplaceTextWithFormattedInlinesWithColor();
        }

        private void ReplaceTextWithFormattedInlinesWithColor()
        {
            // Example: "Press {0} now" splits to "Press ", "{0}", " now". Empty pieces from
            // adjacent placeholders are dropped.
            var formattedStrings = Regex.Split(UnformattedString, _formatRegex)
                .Where(c => !string.IsNullOrEmpty(c));

            foreach (var chunk in formattedStrings)
            {
                AssociatedObject.Inlines.Add(CreateFormattedInlineForText(chunk));
            }
        }

        private Inline CreateFormattedInlineForText(string chunk)
        {
            Inline inline = new Run(chunk);

            int formatIndex;
            // A non-digit placeholder like "{a}" fails the parse and is shown literally. A digit
            // beyond the collection's count throws.
            if (Regex.IsMatch(chunk, _formatRegex) 
                && CalculateFormatIndex(chunk, out formatIndex))
            {
                var formattedText = StringFormatArguments[formatIndex];

                inline = WrapTextInColorInline(formattedText, formatIndex);
            }
            return inline;
        }

        private bool CalculateFormatIndex(string chunk, out int formatIndex)
        {
            return int.TryParse(chunk.Trim(new[] { '{', '}' }), out formatIndex);
        }
        
        private Inline WrapTextInColorInline(string formattedText, int formatIndex)
        {
            return new Run(formattedText)
            {
                Foreground = StringFormatColors[formatIndex]
            };
        }
    }
}
