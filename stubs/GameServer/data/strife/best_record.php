<html><head><title>strife/best_record</title></head><body><h1>strife/best_record</h1><p><a href="uniwebview://webview?close=true">Close</a></p></body></html>
