<html><head><title>login_news/index</title></head><body><h1>login_news/index</h1><p><a href="uniwebview://webview?close=true">Close</a></p></body></html>
