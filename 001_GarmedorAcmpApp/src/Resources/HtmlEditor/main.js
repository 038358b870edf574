// The app's own part of the editor page: it turns the page's textarea into the editor and offers the
// functions that the app calls through the web view (Controls/HtmlEditor.cs, AttachedProperties/WebViewActions.cs).
// TinyMCE, its theme, plugins, icons and styles are already inlined in the page, so nothing is loaded from a URL.
tinymce.init({
    selector: '#mytextarea',
    theme: 'silver',
    plugins: 'autoresize lists',
    menubar: false,
    statusbar: false,
    toolbar: 'bold italic underline | bullist numlist | alignleft aligncenter alignright alignjustify | indent outdent',
    skin: false,
    content_css: false
});

// The editor's content as HTML.
function getResult() {
    return tinymce.activeEditor.getContent();
}

// Inserts HTML at the cursor.
function insertContent(html) {
    tinymce.activeEditor.insertContent(html);
}

// Inserts a text module; its line breaks already came as <br/>.
function insertText(text) {
    tinymce.activeEditor.insertContent(text);
}

// Inserts an image from its source (a URL or a data URI).
function insertImage(source) {
    tinymce.activeEditor.insertContent('<img src="' + source + '" />');
}
