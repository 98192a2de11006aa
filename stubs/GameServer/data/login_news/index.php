<html><head><title>login_news/index</title></head><body><h1>login_news/index</h1><p><a href="/login_news/index.php?close=true">Close</a></p></body></html>
