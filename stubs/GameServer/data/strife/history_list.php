<html><head><title>strife/history_list</title></head><body><h1>strife/history_list</h1><p><a href="/strife/history_list.php?close=true">Close</a></p></body></html>
