<html><head><title>present/history</title></head><body><h1>present/history</h1><p><a href="uniwebview://webview?close=true">Close</a></p></body></html>
