<html><head><title>alliance/chat</title></head><body><h1>alliance/chat</h1><p><a href="/alliance/chat.php?close=true">Close</a></p></body></html>
